/*
 * A single shared About dialog built in code. GetInstance creates it on first use; Destroy
 * disposes it and clears the reference, so the next GetInstance builds a fresh one. The
 * constructor is protected, so outside code reaches the dialog only through GetInstance. It shows
 * a blank image, the application name, the assembly version, a contact line and a short
 * description. Its OK button closes it with DialogResult OK.
 */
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
                // A disposed form cannot be shown again, so the reference is cleared immediately
                // after disposal.
                AboutWindowW.m_pInstance.Dispose(true);
                AboutWindowW.m_pInstance = null;
            }
        }

        protected AboutWindowW()
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.Text = "About Hobbes";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 250);

            // The application's picture: a blank placeholder.
            this.m_HobbesBitmap = new Bitmap(64, 64);
            this.m_PictureBox = new PictureBox();
            this.m_PictureBox.Image = this.m_HobbesBitmap;
            this.m_PictureBox.SetBounds(12, 12, 64, 64);

            this.m_AppName = new Label();
            this.m_AppName.Text = "Hobbes";
            // A bold copy of the form's own font, so the name keeps the form's font family and
            // size.
            this.m_AppName.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
            this.m_AppName.SetBounds(90, 12, 310, 20);

            this.m_Version = new Label();
            this.m_Version.Text = "Version " + typeof(AboutWindowW).Assembly.GetName().Version.ToString();
            this.m_Version.SetBounds(90, 36, 310, 20);

            this.m_Email = new Label();
            this.m_Email.Text = "support@hobbes.example";
            this.m_Email.SetBounds(90, 60, 310, 20);

            this.m_AboutTxt = new TextBox();
            this.m_AboutTxt.Multiline = true;
            // Read-only multiline text can still be selected and copied, but not edited.
            this.m_AboutTxt.ReadOnly = true;
            this.m_AboutTxt.Text = "Hobbes configures servers to order and builds price quotes.";
            this.m_AboutTxt.SetBounds(12, 90, 396, 110);

            this.m_buttons = new Button[1];
            this.m_buttons[0] = new Button();
            this.m_buttons[0].Text = "OK";
            this.m_buttons[0].SetBounds(333, 212, 75, 25);
            this.m_buttons[0].Click += new EventHandler(this.OnOkBtn_Click);
            // Enter clicks OK.
            this.AcceptButton = this.m_buttons[0];

            this.Controls.AddRange(new Control[] { this.m_PictureBox, this.m_AppName, this.m_Version, this.m_Email, this.m_AboutTxt, this.m_buttons[0] });
        }

        private void OnOkBtn_Click(object sender, EventArgs e)
        {
            // Closing a modal form through DialogResult hides it without disposing it, so
            // GetInstance can show the same object again until Destroy runs.
            this.DialogResult = DialogResult.OK;
        }

        static AboutWindowW()
        {
            AboutWindowW.m_pInstance = null;
        }
    }
}
