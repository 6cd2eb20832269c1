/*
 * A stateless, lazily built singleton; Destroy only drops the reference, so the next GetInstance
 * builds a fresh one.
 */
namespace DRARATEC.Services.Internationalization
{

	internal class CInternationalization
	{
		private static CInternationalization m_pInstance = null;


		public static CInternationalization GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new CInternationalization();
			}
			return m_pInstance;
		}
		public static void Destroy()
		{
			if (m_pInstance != null)
			{
				m_pInstance = null;
			}
		}

		private CInternationalization()
		{
		}
	}
}
