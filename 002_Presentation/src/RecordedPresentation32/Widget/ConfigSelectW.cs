/*
 * Form for choosing a configuration. It has a banner panel at the top, a content panel in the
 * middle and a navigation panel along the bottom with Configure and Cancel buttons. The banner
 * image can be swapped by an event carrying a Bitmap, and content controls go into the single cell
 * of the content panel. Cancel fires an outgoing CANCEL_EVENT before closing the form, and
 * resizing keeps the content panel between the other two panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
	partial class ConfigSelectW : FormW
	{
		#region Members
		
		// list of buttons that will be placed on the navigation panel
		private Button[] m_buttons;

		// number of buttons on the panel
		private const int BUTTONS_QTY = 2;

		/// <summary>
		/// Created in CreatePanels; the placement methods below assume it has run.
		/// </summary>
		private PanelW m_navPanel;
		private PanelW m_bannerPanel;
		private PanelW m_contentPanel;
		
		#endregion
				
		public ConfigSelectW()
		{
			Initialize();
		}

		public void SetBanner( Bitmap bitmap)
		{
			m_bannerPanel.BackgroundImage = bitmap as Image;
		}

		public void AddLabel( Label label, int x, int y, int width, int height, bool resize)
		{
			// Transparent so that the banner image shows behind the label text.
			label.BackColor = Color.Transparent;
			m_bannerPanel.PlaceItem( label, x, y, width, height, resize);
		}

		public void SetContentPanel(Control control)
		{
			// A null control is ignored; any other control goes into cell (1,1) of the one-cell
			// grid.
			if( (control != null ) )
			{
				m_contentPanel.PlaceItem( control, 1, 1);
			}		
		}

		public void SetTitle(string title)
		{
			this.Text = title;
		}


		public void On_updateBannerEvent( IMVCComponent source, MVCArgs args)
		{
			// Data that is not a Bitmap, null included, is ignored and the banner stays as it was.
			Bitmap bitmap = args.GetData() as Bitmap;
			if( bitmap != null )
			{
				SetBanner( bitmap );
			}
		}

		public override void LoadWidget()
		{
			// Only the form's direct child controls are checked. Each one that implements IWidget
			// loads itself, and any controls below it are left to that control.
			Type t = typeof( IWidget );
			System.Collections.IEnumerator i = this.Controls.GetEnumerator();
			while(i.MoveNext())
			{
				Control c = ((Control) i.Current);
				if( t.IsInstanceOfType(c)) 
				{
					((IWidget)c).LoadWidget();
				}
			}
		}

		public void RemoveLabel( Label label)
		{
			m_bannerPanel.RemoveItem( label);
		}
		
		private void RegisterEvents()
		{
		}

		/// <summary>
		/// Creates the buttons
		/// </summary>
		private void CreateButtons()
		{
			// initialize buttons array

			m_buttons = new Button[BUTTONS_QTY];

			m_buttons[0] = new Button();
			m_buttons[0].Text = "Configure";
			m_buttons[0].Name = ButtonTypes.CONFIGURE_BUTTON;
			m_buttons[0].Click += new EventHandler(ConfigureBtn_Click);
			
			m_buttons[1] = new Button();
			m_buttons[1].Text = "Cancel";
			m_buttons[1].Name = ButtonTypes.CANCEL_BUTTON;
			m_buttons[1].Click += new EventHandler( CancelBtn_Click);			
		}

		/// <summary>
		/// Creates the panels for the Form
		/// </summary>
		private void CreatePanels()
		{
			// create navigation panel (put bottom)
			m_navPanel = new PanelW();
			m_navPanel.DefineGrid(6, 1);	// one row
			m_navPanel.Dock = DockStyle.Bottom;
			m_navPanel.Location = new Point( 0, 454);
			m_navPanel.Name = "navigationPanel";
			m_navPanel.Size = new Size( this.Width, 40);

			// create banner panel
			m_bannerPanel = new PanelW();
			m_bannerPanel.DefineGrid(20, 5);
			m_bannerPanel.Dock = DockStyle.Top;
			m_bannerPanel.Location = new Point(0, 0);
			m_bannerPanel.Name = "bannerPanel";
			m_bannerPanel.Size = new Size(this.Width, 60);

			// create content panel (fill the remaining space)
			m_contentPanel = new PanelW();
			// Not docked but anchored on all four sides, so from its starting size of 792 by 373,
			// just under the 60-pixel banner, it stretches with the form.
			m_contentPanel.DefineGrid(1, 1);	
			m_contentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
			m_contentPanel.Location = new Point(0, 60);
			m_contentPanel.Name = "contentPanel";
			m_contentPanel.Size = new Size( 792, 373);

		}


		private void CancelBtn_Click( Object sender, EventArgs e)
		{
			MVCArgs args = new MVCArgs();
			args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING);

			FireEvent( (int)MenuCmdEvents.CANCEL_EVENT, this, args);
			// The event goes out before Close, so listeners handle the cancel while the form still
			// exists.
			this.Close();
		}

		private void OnResizeEvent(object sender, EventArgs e)
		{
			// The width leaves an 8-pixel margin. The height is the form height minus the
			// navigation and banner heights and 30 more: a 500-pixel form gives 500 - 40 - 60 - 30
			// = 370.
			m_contentPanel.Size = new Size(this.Width-8, -30-m_navPanel.Height-m_bannerPanel.Height+this.Height );
			m_navPanel.Size = new Size( this.Width, 40);
			m_bannerPanel.Size = new Size( this.Width, 60);
		}
	
		private void Form_Load(object sender, System.EventArgs e)
		{
			// Resets the form's own cursor to the default once the form has loaded.
			this.Cursor = Cursors.Default;
		}
    }
}
