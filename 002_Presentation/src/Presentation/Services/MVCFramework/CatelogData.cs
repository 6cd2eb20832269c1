/*
 * Pairs a display description with a string ID, read-only after construction. CatalogW's combo
 * boxes hold these items: brand changes send the ID onward, and family changes send the
 * Description.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
    public class CatalogData
    {
        private string m_description;
        private string m_ID;

        public CatalogData(string sDescription, string nID)
        {
            m_description = sDescription;
            m_ID = nID;
        }

        public string Description
        {
            get
            {
                return m_description;
            }
        }

        public string ID
        {
            get
            {
                return m_ID;
            }
        }
    }

}
