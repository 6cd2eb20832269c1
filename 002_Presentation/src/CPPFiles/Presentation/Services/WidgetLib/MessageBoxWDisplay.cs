/*
 * Shows a section's validation messages as dark red lines in a list box that fills the widget,
 * replacing the whole list each time a message event arrives.
 */
namespace DRARATEC.Presentation.Services.Widget
{
	using System.Collections;
	using System.Windows.Forms;
	using DRARATEC.Presentation.Services.MVCFramework;

	// The messages of a section: the mistakes its validation found.
	partial class MessageBoxW
	{
		private ListBox m_messages;

		public MessageBoxW()
		{
			m_messages = new ListBox();
			m_messages.Dock = DockStyle.Fill;
			m_messages.ForeColor = System.Drawing.Color.DarkRed;
			this.Controls.Add(m_messages);
		}

		public void On_DisplayMessage(IMVCComponent sender, MVCArgs args)
		{
			// Clearing first means an empty ArrayList leaves the box empty.
			m_messages.Items.Clear();
			foreach (string message in (ArrayList)args.GetData())
				m_messages.Items.Add(message);
		}
	}
}
