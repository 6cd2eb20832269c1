using System;
using System.Drawing;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services;


namespace DRARATEC.Presentation.Services.Widget
{
	internal class TabPageW : TabPage, IWidget
	{
		// members
		public Control m_containedControl;
		private WidgetImpl m_WidgetImpl;
		private PanelW m_contentPanel;

		public TabPageW()
		{
			Initialize();
		}
		public void Initialize()
		{
			m_WidgetImpl = new WidgetImpl();
			this.m_containedControl = null;
			this.BorderStyle=BorderStyle.None;
			this.CausesValidation = true;
			this.m_contentPanel = new PanelW();

			//define content panel default layout
			this.m_contentPanel.DefineGrid(10, 40);
			this.m_contentPanel.Size = this.ClientSize;
			// add the content panel
			this.Controls.Add(this.m_contentPanel);

			this.Resize += new System.EventHandler(this.OnResizeEvent);
			this.VisibleChanged+= new EventHandler(tab_VisibleChanged);

		}// end Initialize()

		/**
		@roseuid 3FD1DE8B0213
		*/
		public void AddListener(IMVCComponent mvcComponent) 
		{
			m_WidgetImpl.AddListener(mvcComponent);
		}

		/**
		@roseuid 3FDBA0F30176
		*/
		public void FireEvent(int eventType, IMVCComponent sender, MVCArgs args) 
		{
			m_WidgetImpl.FireEvent(eventType,sender,args);
		}

		/**
		@roseuid 3FD1D933039E
		*/
		public bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args) 
		{
			return m_WidgetImpl.ProcessEvent(eventType,sender,args);
		}


		/**
		@roseuid 3FD27C7C03B9
		*/
		public void RegisterHandler(int eventType, EventProcessor eventProcessor) 
		{
			m_WidgetImpl.RegisterHandler(eventType,eventProcessor);
		}

		/**
		@roseuid 3FDBA0F3024A
		*/
		public void RemoveListener(IMVCComponent mvcComponent) 
		{
			m_WidgetImpl.RemoveListener(mvcComponent);
		}
		/// <summary>
		/// Remove the contained control from this gui object
		/// </summary>
		public void RemoveContainedControl()
		{
			if (this.m_containedControl!=null)
			{
				this.m_contentPanel.RemoveItem(m_containedControl);
				this.m_containedControl=null;
			}
		}//end RemoveControl
		/// <summary>
		/// Set the control to embed inside this gui object.
		/// </summary>
		/// <param name="control"></param>
		public void SetContainedControl(Control control)
		{
			this.m_contentPanel.PlaceItem(control,1,1,10,40,true);
			m_containedControl = control;
			// for TabControl control specifically join to pass messages.
			((TabControlW)this.m_containedControl).SetAsChildControl(true);
		}//end SetControl
		
		/// <summary>
		/// Override LoadWidget and keep method void since the messaging is driven via
		/// event pipelines.
		/// </summary>
		/**
		@roseuid 3FDBA0F30160
		*/
		public void LoadWidget() 
		{
		}

		/// <summary>
		/// Set the name of this tabpagew (text). This will be the visual name of
		/// the tabpage.
		/// </summary>
		/// <param name="sName"></param>
		public void SetName(string sName) 
		{
			Text = sName;
		}

		/// <summary>
		/// Move to Child Next Page
		/// </summary>
		/// <returns></returns>
		public bool MoveChildNextPage()
		{
			bool rtn=false;
			if (this.m_containedControl!=null)
			{
				rtn = ((TabControlW)this.m_containedControl).ProcessEvent((int)MenuCmdEvents.NEXT_PAGE_EVENT,this,new MVCArgs());
				if (((TabControlW)this.m_containedControl).IsLastPagePosition())
				{
					rtn=false;
				}
			}
			return rtn;
		}
		/// <summary>
		/// Move to Child Previous Page.
		/// </summary>
		/// <returns></returns>
		public bool MoveChildPrevPage()
		{
			bool rtn = false;
			if (this.m_containedControl!=null)
			{
				rtn = ((TabControlW)this.m_containedControl).ProcessEvent((int)MenuCmdEvents.PREVIOUS_PAGE_EVENT,this,new MVCArgs());
				if (((TabControlW)this.m_containedControl).IsFirstPagePosition())
				{
					rtn=false;
				}
			}
			return rtn;
		}

		/// <summary>
		/// Return the name of this tabpagew. Just the Text property.
		/// </summary>
		/// <returns></returns>
		/**
		@roseuid 3FDBA0F30150
		*/
		public string GetName() 
		{
			return Text;
		}
		/// <summary>
		/// Return the content panel.
		/// </summary>
		/// <returns></returns>
		public PanelW GetContentPanel()
		{
			return this.m_contentPanel;
		}//end getContentPanel
		/// <summary>
		/// Return states if this tabpagew has a tabcontrolw inside it.
		/// </summary>
		/// <returns></returns>
		public bool IsSubTabControl()
		{
			return (null!=this.m_containedControl);
		}
		/// <summary>
		/// Return the tabcontrolw embedded inside this thing.
		/// </summary>
		/// <returns></returns>
		public Control GetSubTabControl()
		{
			return this.m_containedControl;
		}

		/// <summary>
		/// On Resize event. This should have DEFINED the size of the items
		/// in it.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnResizeEvent(object sender, System.EventArgs e)
		{
		// defines the content aw.
			this.m_contentPanel.Size = this.ClientSize;
		}

		/// <summary>
		/// Hide the word from the end-user and also break the .Net limitation
		/// that a TabPage cannot contain TabPage etc...
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tab_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible==true)
			{
				MVCArgs mypayload = new MVCArgs();
				mypayload.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
				this.FireEvent((int)MenuCmdEvents.UPDATE_SECTION_EVENT,this,mypayload);
			}
		}
	}//end class
}
