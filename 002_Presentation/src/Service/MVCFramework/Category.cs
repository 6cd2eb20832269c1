/*
 * A part-tree entry that also stores a description string; Dispose empties the inherited child
 * collection, dropping the references without disposing the children.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class CCategory : AbstractPartEntry
    {
        private string m_description;

        public void set_Description(string description)
        {
            this.m_description = description;
        }

        public string get_Description()
        {
            return this.m_description;
        }

        public void Dispose()
        {
            this.GetChildParts().Clear();
        }
    }
}
