/*
 * Read-only pairing of a section type and a part, fixed at construction and exposed only through
 * getters.
 */
using System.Windows.Forms;
using DRARATEC.Domain.Component;

namespace DRARATEC.Presentation.Services.MVCFramework
{
	class InsertData
	{ 
		public InsertData(SectionType sectionType, IPart part)
		{
			m_sectionType = sectionType;
			m_part = part;
		}

		public IPart GetPart()
		{
			return this.m_part;
		}

		public SectionType GetSectionType()
		{
			return m_sectionType;
		}

		private SectionType m_sectionType;
		private IPart m_part;
	}
}
