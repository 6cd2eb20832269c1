/*
 * Builds the model selection dialog and handles its Configure button. Initialize sizes the dialog,
 * creates its panels and buttons, puts the first two buttons in the navigation panel, hooks
 * resize, load and the banner event, then lays the dialog out once. Configure hides the dialog,
 * fires the outgoing configure event and then closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
	partial class ConfigSelectW
	{
		private new void Initialize()
		{
			base.Initialize();
			this.Size = new Size(800, 520);
			this.StartPosition = FormStartPosition.CenterParent;
			CreatePanels();
			CreateButtons();
			m_navPanel.PlaceItem(m_buttons[0], 1, 5);
			m_navPanel.PlaceItem(m_buttons[1], 1, 6);
			this.Controls.Add(m_contentPanel);
			this.Controls.Add(m_bannerPanel);
			this.Controls.Add(m_navPanel);
			this.Resize += new EventHandler(OnResizeEvent);
			this.Load += new EventHandler(Form_Load);
			RegisterHandler(MenuCmdEvents.GET_MAIN_BANNER, new EventProcessor(On_updateBannerEvent));
			RegisterEvents();
			// Called by hand because the Size above was set before OnResizeEvent was hooked to
			// Resize, so no layout has run yet.
			OnResizeEvent(this, EventArgs.Empty);
		}

		// Configure the chosen model: the selection gives way to the configurator.
		private void ConfigureBtn_Click(Object sender, EventArgs e)
		{
			MVCArgs args = new MVCArgs();
			args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
			this.Hide();
			FireEvent(MenuCmdEvents.CONFIGURE_COMPONENT_EVENT, this, args);
			this.Close();
		}
	}
}
