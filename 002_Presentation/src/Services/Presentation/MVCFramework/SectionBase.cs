namespace DRARATEC.Presentation.Services.MVCFramework
{
	// A Configuration Section Can be a Mixture of these "type" sections.
	// For example, a Selection Section may contain a sub section to input how
	// watching hours. Or a input section for accessories sub section.
	internal class SectionBase
	{
		// Member Function from base “class ISectionOption"
		//  Basically, store user entered values
		//  and return these values

	   // Attributes 
	   protected SectionType  m_sectionType;
	   protected int m_priceType;
	   protected int m_NomType;
		
		public SectionBase()
		{
			

		}

		public SectionBase(SectionType sectionType)
		{
			m_sectionType = sectionType;
		}

		public SectionType GetSectionType()
		{
			return m_sectionType;
		}


		public int GetPriceType()
		{
			return m_priceType;
		}
		public void SetNommType(int nommtype) 
		{
			m_NomType = nommtype;
		}
		public int GetNommType() 
		{
			return m_NomType;
		}
		public void SetPriceType(int priceType) 
		{
			m_priceType=priceType;
		}
	}
}
