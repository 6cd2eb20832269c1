/*
 * Base for part-tree entries. Each instance creates its own PartCollection of children in the
 * constructor, so GetChildParts never returns null. Each entry also stores an EntryType that
 * callers set and read.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
    public abstract class AbstractPartEntry : IPartEntry
    {
        private PartCollection m_childParts;
        private string m_description;
        private EntryType m_type;

        public AbstractPartEntry()
        {
            this.m_childParts = new PartCollection();
        }

        public virtual void AddChild(IPartEntry entry)
        {
            this.m_childParts.Add(entry);
        }

        public virtual PartCollection GetChildParts()
        {
            return this.m_childParts;
        }

        public virtual EntryType get_EntryType()
        {
            return this.m_type;
        }

        public virtual void set_EntryType(EntryType type)
        {
            this.m_type = type;
        }
    }
}
