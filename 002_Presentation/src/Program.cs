using System;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Views.Windows;

namespace DRARATEC
{
	internal static class Program
	{
		// Loads the catalog, creates the quote document and shows the main window.
		[STAThread]
		private static unsafe void Main()
		{
			Module.GetDatabase();
			Utility.GetDoc();
			Application.Run(new CMainFrame());
		}
	}
}
