/*
 * Mutable holder for a title string and a data string; both stay null until their setters run.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	class InstalledData
	{
		public InstalledData()
		{
		}

		public string GetTitle()
		{
			return m_title;
		}

		public void SetTitle(string title)
		{
			m_title = title;
		}

		public string GetData()
		{
			return m_data;
		}

		public void SetData(string data)
		{
			m_data = data;
		}
		private string m_title;
		private string m_data;

	}
}
