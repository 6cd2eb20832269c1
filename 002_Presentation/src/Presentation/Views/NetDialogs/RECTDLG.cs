namespace DRARATEC.Presentation.Views.NetDialogs
{
	// Place and size of a dialog.
	internal struct RECTDLG
	{
		public int x, y, width, height;

		public RECTDLG(int nX, int nY, int nWidth, int nHeight)
		{
			x = nX;
			y = nY;
			width = nWidth;
			height = nHeight;
		}
	}
}
