namespace DRARATEC.Presentation.Views.Dialogs
{
	// The native price format dialog that CExportPricesWindow keeps a pointer to; its choice is the
	// window's "prices with currency sign" box.
	public unsafe struct CPriceFormatDlg
	{
		public System.IntPtr m_hObject;
	}
}
