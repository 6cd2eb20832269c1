/*
 * Section that holds a CategoryCollection, set only by the constructor and returned by GetParts,
 * for sections made of several part lists.
 */
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.MVCFramework
{
    internal class SectionDataCollection : SectionBase
    {
        protected CategoryCollection m_parts;

        public SectionDataCollection(SectionType sectionType, CategoryCollection parts) : base(sectionType)
        {
            m_parts = parts;
        }

        public CategoryCollection GetParts()
        {
            return m_parts;
        }
    }
}
