/*
 * Process-wide holder of the signed-in user's name and level, and of up to three password strings,
 * all set from outside. The name and passwords arrive as native character pointers and are copied
 * into managed strings.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace DRARATEC.Services.Security
{

	internal class CSecurity
	{
		private static CSecurity m_pInstance = null;
		private	string[] m_pStrKeys;
		private	string m_pLastError;
		private int m_nUserLevel;
		private	string m_sUser;


		private string[] m_pStrPwds;
		private  Hashtable m_pDecryptor;
		private  Hashtable m_pEncryptor;

		public static string m_sl1;
		public static string m_sl2;
		public static string m_sl3;
		public static string m_slk;

		public static CSecurity GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new CSecurity();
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

		private CSecurity()
		{
			m_pStrPwds = new string[3];
		}


		public string GetUser()
		{
			return m_sUser;
		}
		public int GetUserLevel()
		{
			return m_nUserLevel;
		}

		public unsafe bool  SetEncryptedPwd(IntPtr sPwd, int nNumPwd)
		{
			bool bReturn = false;

			// Only slots 0, 1 and 2 exist; any other index stores nothing and returns false.
			if(( (nNumPwd >= 0) && (nNumPwd < 3) ))
			{
				// The IntPtr points at a char* slot; the text up to its null terminator is copied.
				char* pStr			= 	*(char**)sPwd;
				m_pStrPwds[nNumPwd]	=	new string(pStr);
				bReturn				=	true;
			}
			return bReturn;
		}
		public unsafe void SetUser(IntPtr sUser)
		{
			char* pStr	= 	*(char**)sUser;
			m_sUser		=	new string(pStr);
		}

		public void SetUserLevel(int nUserLevel)
		{
			m_nUserLevel = nUserLevel;
		}
	}
}
