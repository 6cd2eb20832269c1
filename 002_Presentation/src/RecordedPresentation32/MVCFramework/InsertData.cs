using System.Windows.Forms;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Component;
using DRARATEC.Domain.Power;
using DRARATEC.Domain.Component.ModelSeries;
using DRARATEC.Domain.Component.Processors;
using DRARATEC.Domain.Component.Storages;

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
