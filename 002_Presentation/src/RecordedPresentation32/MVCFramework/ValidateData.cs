/*
 * Carries a section type and a cancel flag. The flag starts false, and the section holds the
 * enum's default value until SetSectionType runs.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	class ValidateData
	{
		public ValidateData()
		{
			m_bCancel = false;
		}

		public SectionType GetSectionType()
		{
			return m_sectionType;
		}

		public bool Cancel()
		{
			return m_bCancel;
		}

		public void SetCancel(bool bCancel)
		{
			m_bCancel = bCancel;
		}

		public void SetSectionType(SectionType sectionType)
		{
			m_sectionType = sectionType;
		}

		private bool m_bCancel;
		private SectionType m_sectionType;
	}

}
