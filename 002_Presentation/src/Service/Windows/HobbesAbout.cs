using System;
using System.Windows.Forms;
using System.Drawing;

namespace DRARATEC.Presentation.Views.NetDialogs
{
    internal partial class AboutWindowW : Form
    {
        public static AboutWindowW m_pInstance;
        private TextBox m_AboutTxt;
        private Label m_Version;
        private Label m_Email;
        private Label m_AppName;
        private Bitmap m_HobbesBitmap;
        private Button[] m_buttons;
        private PictureBox m_PictureBox;

        public static AboutWindowW GetInstance()
        {
            if (AboutWindowW.m_pInstance == null)
            {
                AboutWindowW.m_pInstance = new AboutWindowW();
            }
            return AboutWindowW.m_pInstance;
        }

        public static void Destroy()
        {
            if (AboutWindowW.m_pInstance != null)
            {
                AboutWindowW.m_pInstance.Dispose(true);
                AboutWindowW.m_pInstance = null;
            }
        }

        protected AboutWindowW()
        {
            this.Initialize();
        }

        private void OnOkBtn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        static AboutWindowW()
        {
            AboutWindowW.m_pInstance = null;
        }
    }
}
