/*
 * Lays out the wizard window and steers its buttons. Initialize builds the panels and buttons,
 * puts the price type picker and the total into the label panel, adds the panels and hooks
 * closing, load and visibility. Each time the window is shown, Back is disabled, Next is enabled
 * and the restart buttons are shown or hidden by m_allowRestart. Page events then switch Back and
 * Next. The two restart buttons validate every section before they exit and fire their restart
 * event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
	internal partial class WizardW
	{
		private new void Initialize()
		{
			base.Initialize();
			this.Size = new Size(880, 640);
			this.StartPosition = FormStartPosition.CenterParent;
			CreatePanels();
			CreateButtons();
			// View Quote has the free column of the navigation panel.
			navPanel.PlaceItem(m_buttons[3], 1, 6);
			labelTotal = new Label();
			labelTotal.Text = "Total:";
			labelTotal.TextAlign = ContentAlignment.MiddleRight;
			labelCalcTotal = new Label();
			labelCalcTotal.Text = "$0.00";
			m_pPriceTypeLabel = new Label();
			m_pPriceTypeLabel.Text = "Price type:";
			m_pPriceTypeLabel.TextAlign = ContentAlignment.MiddleRight;
			m_pPriceTypeComboBox = new ComboBox();
			m_pPriceTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// Each item shows its Description and yields its Type, the two properties PriceData
			// has.
			m_pPriceTypeComboBox.DisplayMember = "Description";
			m_pPriceTypeComboBox.ValueMember = "Type";
			m_pPriceTypeComboBox.SelectedIndexChanged += new EventHandler(PriceTypeComboBoxChanged);
			labelPanel.PlaceItem(m_pPriceTypeLabel, 1, 1, 1, 1, false);
			labelPanel.PlaceItem(m_pPriceTypeComboBox, 1, 2, 2, 1, true);
			labelPanel.PlaceItem(labelTotal, 1, 6, 1, 1, false);
			labelPanel.PlaceItem(labelCalcTotal, 1, 7, 2, 1, false);
			foreach (Label label in new Label[] { m_pPriceTypeLabel, labelTotal, labelCalcTotal })
				label.Height = 16;
			this.Controls.Add(contentPanel);
			this.Controls.Add(labelPanel);
			this.Controls.Add(bannerPanel);
			this.Controls.Add(navPanel);
			this.Closing += new System.ComponentModel.CancelEventHandler(Wizard_Closing);
			this.Load += new EventHandler(Wizard_Load);
			// Starts true; AddAndRestart clears it only after validation passes and before the
			// window closes.
			m_bCancel = true;
			this.VisibleChanged += new EventHandler(Wizard_VisibleChanged);
			// Lays the panels out once for the size set above.
			OnResizeEvent(this, EventArgs.Empty);
		}

		// First page: nothing to go back to.
		private void OnInitialButtonPlacement()
		{
			DisableButton(ButtonTypes.BACK_BUTTON);
			EnableButton(ButtonTypes.NEXT_BUTTON);
			ShowRestartButtons();
		}

		public void On_lastPageEvent(IMVCComponent source, MVCArgs args)
		{
			EnableButton(ButtonTypes.BACK_BUTTON);
			DisableButton(ButtonTypes.NEXT_BUTTON);
		}

		public void On_contentPageEvent(IMVCComponent source, MVCArgs args)
		{
			EnableButton(ButtonTypes.BACK_BUTTON);
			EnableButton(ButtonTypes.NEXT_BUTTON);
		}

		private void Wizard_VisibleChanged(object sender, EventArgs e)
		{
			// Runs on every show, not once, so a wizard shown again starts with the first page's
			// buttons.
			if (this.Visible)
				OnInitialButtonPlacement();
		}

		private void ShowRestartButtons()
		{
			if (m_allowRestart)
			{
				UnHideButton(ButtonTypes.RESTART_WIZARD_BUTTON);
				UnHideButton(ButtonTypes.RESTART_COPY_WIZARD_BUTTON);
			}
			else
			{
				HideButton(ButtonTypes.RESTART_WIZARD_BUTTON);
				HideButton(ButtonTypes.RESTART_COPY_WIZARD_BUTTON);
			}
		}

		private void RestartBtn_Click(object sender, EventArgs e)
		{
			AddAndRestart(MenuCmdEvents.RESTART_CONFIGURATOR);
		}

		private void RestartCopyBtn_Click(object sender, EventArgs e)
		{
			AddAndRestart(MenuCmdEvents.COPY_RESTART_CONFIGURATOR);
		}

		// As Add and Exit, then start again.
		private void AddAndRestart(int restartEvent)
		{
			ValidateData cancelObj = new ValidateData();
			cancelObj.SetSectionType(SectionType.ALL);
			// All sections are checked at once; a handler that sets the cancel flag in cancelObj
			// stops the restart, and the window stays open.
			FireEvent(MenuCmdEvents.VALIDATE_SECTION_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, DataType.VALIDATE_DATA, cancelObj));
			if (!cancelObj.Cancel())
			{
				// The configuration is exited first, and the window is hidden while the restart
				// event is fired.
				FireEvent(MenuCmdEvents.EXIT_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, 0, null));
				m_bCancel = false;
				this.Hide();
				FireEvent(restartEvent, this, new MVCArgs((int)MVC_EVENT.EVENT_OUTGOING, 0, null));
				this.Close();
			}
		}
	}
}
