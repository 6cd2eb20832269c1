/*
 * Builds a wizard window with a banner, a label strip, a content area and a row of navigation
 * buttons, and links it to the application through MVC events. Button clicks and the price-type
 * combo box send outgoing events. Registered handlers take incoming events that update the total,
 * the price list, the chosen price and the button layout. The content panel is sized from the
 * other panels' heights, so those panels must exist first. The cancel flag decides whether closing
 * the window also sends a cancel event.
 */
using System;
using System.Drawing;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
   
	internal partial class WizardW:FormW
	{
		/// <summary>
		/// Starts false, so only the first price-type change passes false to Module.buc; every
		/// later change passes true.
		/// </summary>
		private bool m_bUpdatePrices;
		/// <summary>
		/// Holds BUTTONS_QTY buttons. The Enable, Disable, Hide and UnHide methods find a button by
		/// its Name, so every slot must be filled before they are called.
		/// </summary>
		private System.Windows.Forms.Button [] m_buttons;
		private const int BUTTONS_QTY = 8;
		private DRARATEC.Presentation.Services.Widget.PanelW navPanel;
		private DRARATEC.Presentation.Services.Widget.PanelW bannerPanel;
		private DRARATEC.Presentation.Services.Widget.PanelW contentPanel;
		private DRARATEC.Presentation.Services.Widget.PanelW labelPanel;
		private System.Windows.Forms.Label labelTotal;
		private System.Windows.Forms.Label labelCalcTotal;
		/// <summary>
		/// When true, Wizard_Closing sends CANCEL_EVENT. The Cancel and Exit buttons clear it
		/// before Close so that closing does not send a second cancel.
		/// </summary>
		private bool m_bCancel;
		private System.Windows.Forms.ComboBox m_pPriceTypeComboBox;
		private System.Windows.Forms.Label m_pPriceTypeLabel;
		private PanelW m_bannerControlPanel;
		bool m_allowRestart;
		public WizardW() 
		{
		  // Controls are built first, so the button placement and the resize handler registered
		  // afterwards find the panels and buttons already present.
		  Initialize();
		  this.OnInitialButtonPlacement();
		  RegisterEvents();
		}

		public void SetContentPanel(System.Windows.Forms.Control control)
		{
		  // A null control is ignored and the content panel keeps its current child. Otherwise the
		  // control fills the panel's single grid cell.
		  if ( control != null ) 
			contentPanel.PlaceItem(control, 1, 1, 1, 1, true);
		}

		public void SetTitle(string title)
		{
		  this.Text = title;
		}

		public void SetBanner( System.Drawing.Bitmap bitmap)
		{
		  bannerPanel.BackgroundImage = bitmap;
		}
    
		public void AddLabel(System.Windows.Forms.Label label, int x, int y, int width, int height, bool resize )
		{
            System.Drawing.Color color = System.Drawing.Color.Transparent;
			// Transparent so the banner bitmap set by SetBanner shows behind the label.
			label.BackColor = color;
			bannerPanel.PlaceItem(label, x,y, width, height,resize);
		}
        
		public void EnableButton(string button)
		{
		  // Every slot is checked, so each button with a matching Name is changed. An unknown or
		  // null name matches nothing and changes nothing, because CompareTo(null) on a non-null
		  // string returns 1.
		  for (int i = 0 ; i < BUTTONS_QTY; ++i)
		  {
			if ( m_buttons[i].Name.CompareTo(button) == 0 ) {
				m_buttons[i].Enabled = true;
			}
		  }
		}

		public void DisableButton(string button)
		{
		  for (int i = 0 ; i < BUTTONS_QTY; ++i)
		  {
			if ( m_buttons[i].Name.CompareTo(button) == 0 ) {
				m_buttons[i].Enabled = false;
			}
		  }
		}
		public void HideButton(string button)
		{
		  for (int i = 0 ; i < BUTTONS_QTY; ++i)
		  {
			if ( m_buttons[i].Name.CompareTo(button) == 0 ) {
				m_buttons[i].Visible = false;
			}
		  }
		}
		public void UnHideButton(string button)
		{
		  for (int i = 0 ; i < BUTTONS_QTY; ++i)
		  {
			if ( m_buttons[i].Name.CompareTo(button) == 0 ) {
				m_buttons[i].Visible = true;
			}  
		  }
		}


		public void On_updateTotalEvent(MVCFramework.IMVCComponent source, MVCFramework.MVCArgs args)
		{
		  // Data that is not a string leaves the total label unchanged.
		  string string_data = args.GetData() as string;
		  if ( string_data != null ) 
		  {
			labelCalcTotal.Text = string_data;
		  }
		}

		public void On_initialPageEvent(MVCFramework.IMVCComponent source, MVCFramework.MVCArgs args)
		{
		  this.OnInitialButtonPlacement();
		}
		public void OnResizeEvent(object sender, System.EventArgs e)
		{
		  this.labelPanel.Size       = new Size(this.Width, 20);
		  // Height is the form height minus a 30 pixel margin and the nav, banner and label panel
		  // heights. With a 500 pixel form and heights of 40, 60 and 20, this gives
		  // 500-30-40-60-20 = 350.
		  this.contentPanel.Size     = new Size(this.Width - 8, 
                                               -30 
                                               - this.navPanel.Height 
                                               - this.bannerPanel.Height
                                               - this.labelPanel.Height 
                                               + this.Height);
		}

		public void OnCancel(MVCFramework.IMVCComponent source, MVCFramework.MVCArgs args)
		{
		}
	/// <summary>
	/// Asks the listeners to fill the content panel first and then asks for the price types. The
	/// reply is expected to arrive through UPDATE_PRICE_TYPE_LIST_EVENT.
	/// </summary>
	public override void LoadWidget()
	{
		MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		FireEvent((int)MenuCmdEvents.BUILD_LINE_ITEM_CONTENT_PANEL, this, args);
		MVCFramework.MVCArgs updateArgs = new MVCFramework.MVCArgs();
		updateArgs.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		FireEvent((int)MenuCmdEvents.GET_PRICE_TYPE_EVENT,  this, updateArgs);
	}

	public void RemoveLabel(System.Windows.Forms.Label label)
	{
	  bannerPanel.RemoveItem(label);
	}

	public System.Windows.Forms.Control GetContentPanel()
	{
	  return contentPanel;
	}

	public void AddBannerControlItem(System.Windows.Forms.Control child, int verticalPosition, int horizontalPosition, int controlWidth, int controlHeight,bool resize)
	{
	  m_bannerControlPanel.PlaceItem( child,  verticalPosition,  horizontalPosition,  controlWidth,  controlHeight, resize);
	}

		public void SetAllowRestart(bool allowRestart)
		{
			m_allowRestart = allowRestart;
		}
        
		private void RegisterEvents()
		{
		  this.RegisterHandler((int)MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT,          new MVCFramework.EventProcessor(On_updateTotalEvent));
		  this.RegisterHandler((int)MenuCmdEvents.LAST_PAGE_DISPLAY_EVENT,             new MVCFramework.EventProcessor(On_lastPageEvent));
		  this.RegisterHandler((int)MenuCmdEvents.INITIAL_PAGE_DISPLAY_EVENT,          new MVCFramework.EventProcessor(On_initialPageEvent));
		  this.RegisterHandler((int)MenuCmdEvents.PAGE_DISPLAY_EVENT,           new MVCFramework.EventProcessor(On_contentPageEvent));
      
		  this.RegisterHandler((int)MenuCmdEvents.CANCEL_EVENT,         new MVCFramework.EventProcessor(OnCancel));
		  // Resize is a plain Windows Forms event, unlike the MVC handlers above, so the content
		  // panel is resized every time the form size changes.
		  this.Resize += new EventHandler(OnResizeEvent);
		  this.RegisterHandler((int)MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT,          new MVCFramework.EventProcessor(On_updatePriceTypeList));
		  this.RegisterHandler((int)MenuCmdEvents.UPDATE_SELECTED_PRICE_TYPE_EVENT,      new MVCFramework.EventProcessor(On_updateSelectedPriceType));
		}

		private void CreatePanels()
		{

		  // The banner, label and nav panels are created before the content panel because its
		  // height is computed from their heights.
		  bannerPanel    = new PanelW();
		  bannerPanel.DefineGrid(8,2);
		  this.bannerPanel.Dock = System.Windows.Forms.DockStyle.Top;
		  this.bannerPanel.Location = new System.Drawing.Point(0, 0);
		  this.bannerPanel.Name = "bannerPanel";
		  this.bannerPanel.Size = new System.Drawing.Size(this.Width, 60);

		  this.m_bannerControlPanel = new PanelW();
		  this.m_bannerControlPanel.DefineGrid(8,1);  
		  this.m_bannerControlPanel.Location = new System.Drawing.Point(0, 0);
		  this.m_bannerControlPanel.Name = "bannerControlPanel";
		  System.Drawing.Color clr = System.Drawing.Color.Black;
		  this.m_bannerControlPanel.BackColor = clr;
		  // The black control strip sits inside the banner grid, so controls added through
		  // AddBannerControlItem appear over the banner image.
		  this.bannerPanel.PlaceItem(m_bannerControlPanel, 2,3,7,1,true);

		  labelPanel = new PanelW();
		  labelPanel.DefineGrid(8,1);
		  // Placed at y=60, directly under the 60 pixel banner. The content panel at y=80 then
		  // starts right below this 20 pixel strip.
		  this.labelPanel.Location = new System.Drawing.Point(0, 60);
		  this.labelPanel.Name = "labelPanel";
		  this.labelPanel.Size = new System.Drawing.Size(this.Width, 20);
      
		  navPanel    = new PanelW();
		  navPanel.DefineGrid(8,1);
		  this.navPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		  this.navPanel.Location = new System.Drawing.Point(0, 453);
		  this.navPanel.Name = "navigationPanel";
		  this.navPanel.Size = new System.Drawing.Size(this.Width, 40);
      
		  contentPanel = new PanelW();
		  contentPanel.DefineGrid(1,1);
		  // Anchored on all four sides so it stretches with the form between OnResizeEvent size
		  // updates.
		  this.contentPanel.Anchor =  ( System.Windows.Forms.AnchorStyles.Top |
                                      System.Windows.Forms.AnchorStyles.Bottom |
                                      System.Windows.Forms.AnchorStyles.Left |
                                      System.Windows.Forms.AnchorStyles.Right);
		  this.contentPanel.Location = new System.Drawing.Point(0, 80);
		  this.contentPanel.Name = "contentPanel";
		  this.contentPanel.Size = new System.Drawing.Size(this.Width - 8, (-30 +
                                                                          - this.navPanel.Height
                                                                          - this.bannerPanel.Height
                                                                          - this.labelPanel.Height
                                                                          + this.Height));
		}

		private void CreateButtons()
		{
		  // All eight slots are filled below, in the order 0, 1, 2, 3, 7, 4, 5, 6. Each button's
		  // Name is set to a ButtonTypes constant so the show, hide and enable methods can find
		  // it.
		  m_buttons = new System.Windows.Forms.Button[BUTTONS_QTY];
		  m_buttons[0] = new System.Windows.Forms.Button();
		  m_buttons[0].Location = new System.Drawing.Point(410,8);
		  m_buttons[0].Size = new System.Drawing.Size(88, 24);
		  m_buttons[0].Text = "<< Back";
		  m_buttons[0].Name = ButtonTypes.BACK_BUTTON;

		  m_buttons[0].Click += new EventHandler(BackBtn_Click);
		  navPanel.PlaceItem(m_buttons[0],1,1);
        
		  m_buttons[1] = new System.Windows.Forms.Button();
		  // Positions are chained from earlier buttons at 100 pixel steps. For example, Back at
		  // 410 puts Next at 510 and Cancel at 610, and these values are set before PlaceItem
		  // hands each button to the nav grid.
		  m_buttons[1].Location = new System.Drawing.Point(m_buttons[0].Left + 100, 8);
		  m_buttons[1].Size = new System.Drawing.Size(88, 24);
		  m_buttons[1].Text = "Next >>";
		  m_buttons[1].Name = ButtonTypes.NEXT_BUTTON;
		  m_buttons[1].Click += new EventHandler(NextBtn_Click);
		  navPanel.PlaceItem(m_buttons[1],1,2);
      
		  m_buttons[2] = new System.Windows.Forms.Button();
		  m_buttons[2].Location = new System.Drawing.Point(m_buttons[1].Left + 100, 8);
		  m_buttons[2].Size = new System.Drawing.Size(88, 24);
		  m_buttons[2].Text = "Cancel";
		  m_buttons[2].Name = ButtonTypes.CANCEL_BUTTON;
		  m_buttons[2].Click += new EventHandler( CancelBtn_Click );
		  navPanel.PlaceItem(m_buttons[2],1,3);
 
		  m_buttons[3] = new System.Windows.Forms.Button();
		  m_buttons[3].Location = new System.Drawing.Point(m_buttons[0].Left - 100,8);
		  m_buttons[3].Size = new System.Drawing.Size(88, 24);
		  m_buttons[3].Text = "View Quote";
		  m_buttons[3].Name = ButtonTypes.VIEW_QUOTE_BUTTON;
		  m_buttons[3].Click += new EventHandler(ViewQuoteBtn_Click);

		  m_buttons[7] = new System.Windows.Forms.Button();
		  m_buttons[7].Location = new System.Drawing.Point(m_buttons[3].Left + 100,8);
		  m_buttons[7].Size = new System.Drawing.Size(88, 24);
		  m_buttons[7].Text = "Add and restart with current";
		  m_buttons[7].Name = ButtonTypes.RESTART_COPY_WIZARD_BUTTON;
		  m_buttons[7].Click += new EventHandler(RestartCopyBtn_Click);
		  navPanel.PlaceItem(m_buttons[7],1,4);

		  m_buttons[4] = new System.Windows.Forms.Button();
		  m_buttons[4].Location = new System.Drawing.Point(m_buttons[4].Left + 100,8);
		  m_buttons[4].Size = new System.Drawing.Size(88, 24);
		  m_buttons[4].Text = "Add and restart";
		  m_buttons[4].Name = ButtonTypes.RESTART_WIZARD_BUTTON;
		  m_buttons[4].Click += new EventHandler(RestartBtn_Click);
		  navPanel.PlaceItem(m_buttons[4],1,5);

		  m_buttons[5] = new System.Windows.Forms.Button();
		  m_buttons[5].Location = new System.Drawing.Point(m_buttons[5].Left - 100,8);
		  m_buttons[5].Size = new System.Drawing.Size(88, 24);
		  m_buttons[5].Text = "Help";
		  m_buttons[5].Name = ButtonTypes.HELP_BUTTON;
		  m_buttons[5].Click += new EventHandler(HelpBtn_Click);
		  navPanel.PlaceItem(m_buttons[5],1,7);
      
		  m_buttons[6] = new System.Windows.Forms.Button();
		  m_buttons[6].Location = new System.Drawing.Point(m_buttons[6].Left - 100,8);
		  m_buttons[6].Size = new System.Drawing.Size(88, 24);
		  m_buttons[6].Text = "Add and Exit";
		  m_buttons[6].Name = ButtonTypes.EXIT_BUTTON;
		  m_buttons[6].Click += new EventHandler(ExitBtn_Click);
		  navPanel.PlaceItem(m_buttons[6],1,8);
		}
        
		private void BackBtn_Click(object sender, EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  FireEvent((int)MenuCmdEvents.PREVIOUS_PAGE_EVENT, this, args);
		}

		private void NextBtn_Click(object sender, EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  FireEvent((int)MenuCmdEvents.NEXT_PAGE_EVENT, this, args);
		}
		private void CancelBtn_Click( object sender, EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  // The cancel event is sent here directly, and the flag is cleared so that Close does not
		  // make Wizard_Closing send it again.
		  FireEvent((int)MenuCmdEvents.CANCEL_EVENT, this, args);
		  m_bCancel = false;
		  this.Close();
		}

		private void ViewQuoteBtn_Click( object sender, EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  FireEvent((int)MenuCmdEvents.SHOW_QUOTE_DIALOG, this, args);
		}

		private void HelpBtn_Click( object sender, EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  FireEvent((int)MenuCmdEvents.SHOW_HELP, this, args);
		}

		private void ExitBtn_Click( object sender, EventArgs e)
		{ 
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  MVCFramework.ValidateData cancelObj = new MVCFramework.ValidateData();
		  // The same ValidateData object is handed to the validation listeners. Whatever they
		  // record in it through Cancel decides whether the exit goes ahead.
		  cancelObj.SetSectionType(MVCFramework.SectionType.ALL);
		  args.SetEventType(MenuCmdEvents.VALIDATE_SECTION_EVENT);
		  args.SetDataType(DataType.VALIDATE_DATA);
		  args.SetData(cancelObj);
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  FireEvent((int)MenuCmdEvents.VALIDATE_SECTION_EVENT, this, args);
		  // Exit is sent and the window closed only if validation did not cancel. Otherwise the
		  // wizard stays open on its current page.
		  if(!cancelObj.Cancel()) 
		  {
			MVCFramework.MVCArgs saveArgs = new MVCFramework.MVCArgs();
			saveArgs.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
			FireEvent((int)MenuCmdEvents.EXIT_EVENT, this, saveArgs);
			m_bCancel = false;
			this.Close();
		  }
		}
    
		private void Wizard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		  if (m_bCancel)
		  {
			MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
			args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
			FireEvent((int)MenuCmdEvents.CANCEL_EVENT, this, args);
		  }
		}

		private unsafe void PriceTypeComboBoxChanged( object sender, System.EventArgs e)
		{
		  MVCFramework.MVCArgs args = new MVCFramework.MVCArgs();
		  args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
		  args.SetDataType(DataType.PRICE_DATA);
		  // The selected value is stored in the args and read back below as an int. A value that
		  // Convert.ToInt32 cannot convert throws after SET_PRICE_TYPE_EVENT has already been
		  // sent.
		  args.SetData(m_pPriceTypeComboBox.SelectedValue);
		  FireEvent((int)MenuCmdEvents.SET_PRICE_TYPE_EVENT, this, args);
		  
		  Module.buc(MVCFramework.Utility.GetDoc(), Convert.ToInt32(args.GetData()), m_bUpdatePrices); 
		  if ( m_bUpdatePrices == false )
		  {
			 m_bUpdatePrices = true;
		  }
		}

		private void On_updatePriceTypeList(MVCFramework.IMVCComponent source, MVCFramework.MVCArgs args)
		{
		  if ( args.GetDataType() == DataType.PRICE_DATA )
		  {
			// The cast assumes that PRICE_DATA events on this channel carry an ArrayList. Other
			// data types are ignored.
			System.Collections.ArrayList prices = (System.Collections.ArrayList)args.GetData();
			this.SetPriceTypeList(prices);
		  }
		}

		private void On_updateSelectedPriceType(MVCFramework.IMVCComponent source, MVCFramework.MVCArgs args)
		{
		  if ( args.GetDataType() == DataType.PRICE_DATA )
		  {
			MVCFramework.PriceData priceData = (MVCFramework.PriceData)args.GetData();
			if ( priceData != null )
			{
			  // Converted to int so that it matches the values in the combo box data source when
			  // it is assigned to SelectedValue.
			  int type = Convert.ToInt32(priceData.Type);
			  this.m_pPriceTypeComboBox.SelectedValue = type;
			}
		  }
		}

		private void SetPriceTypeList(System.Collections.ArrayList prices)
		{
		  // Binding replaces the whole list. The current selection then follows the new data
		  // source until UPDATE_SELECTED_PRICE_TYPE_EVENT sets it.
		  this.m_pPriceTypeComboBox.DataSource = prices;
		}

		private void Wizard_Load(object sender, System.EventArgs e)
		{
		  this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
}
