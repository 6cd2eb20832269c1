using System.Collections;
using System.Windows.Forms;
using Excel;
using ExcelOptions;

namespace DRARATEC.Services.Persistent
{
	using DRARATEC.Exceptions;
	using DRARATEC.Services.System;
	using DRARATEC.Services.Process;
	using DRARATEC.Domain.Module;
	using DRARATEC.Services.Resources;
	using DRARATEC.Presentation.Services.MVCFramework;
	using DRARATEC.Presentation.Services.Widget;


	internal partial class CExportQuoteToExcel
	{
		public static CExportQuoteToExcel m_pInstance = null;
		private unsafe CHobbesDoc* m_pDoc;
		private ExcelOptions.CExcel m_pExcel;
		private int m_nRowIndex;
		private static ArrayList m_pList;

		public static CExportQuoteToExcel GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new CExportQuoteToExcel();
			}
			return m_pInstance;
		}
		public static void Destroy()
		{
			if (m_pInstance != null)
			{
				m_pInstance.Dispose();
				m_pInstance = null;
			}
		}


		private void CreateBody()
		{
			CreateBannerColumns();
			AddGroups();
		}
	}
}
