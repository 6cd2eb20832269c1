using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;


namespace DRARATEC.Presentation.Services.Widget
{
	/// <summary>
	/// TabControl implementation.
	/// </summary>
	internal class TabControlW : TabControl, IWidget
	{
		#region Member
		public ArrayList m_removedTabs;
		public ArrayList m_tabList;

		protected String m_sName;
		protected WidgetImpl m_WidgetImpl;
		protected bool m_bLastPagePosition;
		protected bool m_bFirstPagePosition;
		protected bool m_bIsChildControl;

		protected SolidBrush foreColorBrush;

		#endregion

		/// <summary>
		/// Build a new TabControlW instance.
		/// </summary>
		public TabControlW() :
			base()
		{
			this.Initialize();
			this.RegisterEvents();
		}

		#region Status Management

		/// <summary>
		/// Initialize this Widget. This method is called automatically by
		/// the constructor.
		/// </summary>
		public void Initialize()
		{
			//Create a WidgetImpl to handle all existing listeners
			m_WidgetImpl = new WidgetImpl();

			//Initialize tabpage collections for keeping track of hidden & removed tabpages
			m_tabList = new ArrayList();
			m_removedTabs = new ArrayList();

			//Notify this TabControl is created at first TabPage position
			m_bFirstPagePosition = true;
			m_bLastPagePosition = false;
			m_bIsChildControl = false;

			//Default 1st page is displayed
			SelectedIndex = 0;

			//Register an event handler to process added control event
			this.SelectedIndexChanged += new EventHandler(this.SelectedIndexChangedEvent);
			this.DrawItem += new DrawItemEventHandler(this.TabControl_DrawItem);
			this.DrawMode = TabDrawMode.OwnerDrawFixed;
			this.BackColor = Color.White ;

			this.SizeMode = TabSizeMode.FillToRight;
			this.ItemSize = new Size(110, 20);
		}

		/// <summary>
		/// This method is called from the constructor in order to register all
		/// event handlers necessary to drive the behavior of this widget.
		/// </summary>
		public void RegisterEvents()
		{
			RegisterHandler(67, new EventProcessor(this.OnHideTab));
			RegisterHandler(68, new EventProcessor(this.OnShowTab));
			RegisterHandler(36, new EventProcessor(this.On_moveBackPage));
			RegisterHandler(37, new EventProcessor(this.On_moveNextPage));
			RegisterHandler(47, new EventProcessor(this.On_displayInitialPage));
		}

		#endregion

		#region Listener Management
		/// <summary>
		/// Dynamically register a new listener
		/// </summary>

		public virtual void AddListener( IMVCComponent mvcComponent)
		{
			//Pass the request to the WidgetImpl instance
		  	m_WidgetImpl.AddListener(mvcComponent);
		}

		/// <summary>
		/// Helper method to fire the events on all listeners.
		/// </summary>
		///
		/// <param name="eventType">One of the MVC event types.</param>
		/// <param name="sender">MVCComponent that initiated the event.</param>
		/// <param name="args">MVCArgs instance associated with the event.</param>
		public virtual void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			m_WidgetImpl.FireEvent(eventType, sender, args);
		}

		/// <summary>
		/// Dynamic registration method to registers an event handler for a specified
		/// event.
		/// </summary>
		///
		/// <param name="eventType">Event type</param>
		/// <param name="eventProcessor">Event handler</param>
		public virtual void RegisterHandler(int eventType, EventProcessor eventProcessor)
		{
			//Pass the request to the WidgetImpl instance
			m_WidgetImpl.RegisterHandler(eventType, eventProcessor);
		}

		/// <summary>
		/// Dynamically remove a listener
		/// </summary>
		public virtual void RemoveListener(IMVCComponent mvcComponent)
		{
			//Pass the request to the WidgetImpl instance
			m_WidgetImpl.RemoveListener(mvcComponent);
		}
		#endregion

		#region Color Management
		public void SetSelectedTabColor(Color color)
		{

			if( SelectedTab != null )
			{
				  SelectedTab.BackColor = color;
			}
			else
			{
				// The selected tab was not found, so force it by assigning it to 0
				SelectedIndex = 0;
				if( SelectedTab != null )
					SelectedTab.BackColor = color;
			}

		}
		public void SetTabColor(Color color)
		{
			TabPage currentTabPage = SelectedTab;

			foreach(TabPage page in TabPages)
			{

				if( page != currentTabPage )
				{
				   page.BackColor = color;
				}

			}

		}
		#endregion

		#region Tab Management
		/// <summary>
		/// Method not implemented in the TabControlW Widget.
		/// </summary>
		public virtual void LoadWidget()
		{

		}
		/// <summary>
		/// This method sets the name associated with this Widget. This name can
		/// be used to quickly identify a Widget or to find a particular Widget.
		/// </summary>
		///
		/// <param name="sName">
		/// The name that identifies the Widget.
		/// </param>
		public virtual void SetName(String sName)
		{
			m_sName = sName;
		}

		/// <summary>
		/// SetAsChildControl() is an internal method used to specified the
		/// widget is used as a child.

		/// </summary>
		public void SetAsChildControl(bool bState)
		{
			m_bIsChildControl = bState;
		}

		/// <summary>
		/// Helper method to process a given event on the WidgetImpl instance.
		/// </summary>
		///
		/// <param name="eventType">One of the MVC event types.</param>
		/// <param name="sender">The MVCComponent that sent the event.</param>
		/// <param name="args">The MVCArgs instance associated with the event.</param>
		public virtual bool ProcessEvent( int eventType, IMVCComponent sender, MVCArgs args )
		{
			return m_WidgetImpl.ProcessEvent(eventType, sender, args);
		}

		/// <summary>
		/// This method checks this TabControl whether or not last TabPage in current TabControl.
		/// </summary>
		public bool IsLastPagePosition()
		{
			return m_bLastPagePosition;
		}

		/// <summary>
		/// This method checks this TabControl whether or not first TabPage in current TabControl.
		/// </summary>
		public bool IsFirstPagePosition()
		{
			return m_bFirstPagePosition;
		}

		/// <summary>
		/// This method hides the specified TabPageW and saves the removed TabPage.
		/// </summary>
		public void HideTab(String name, TabControlW tabControl)
		{
			TabPageW tab;

			//Iterate over the TabPages in the TabControlW
			for(int i=0; i<= (tabControl.TabPages.Count - 1); i++)
			{
				tab = (TabPageW) tabControl.TabPages[i];

				//Collect all tabs inside TabControl
				if( !tabControl.m_tabList.Contains(tab) )
					tabControl.m_tabList.Add(tab);

				//If name is equal to the TabPageW name & this TabPageW
				//is not in removed list, remove this TabPageW.
				if( name.CompareTo(tab.GetName()) == 0 )
				{
					//If this TabPageW was not removed, add into removedTabs list
					if( !tabControl.m_removedTabs.Contains(tab) )
					{
						//Add removed tab
						tabControl.m_removedTabs.Add(tab);

						//On hiding a TabPage, displayed TabPage doesn't move to 1st.
						//TabControlW class provides TabPage Z-order managed method.
						RemoveTabPage(tabControl, tab);
						i--;
					}
				}

				//Determine subcomponent of this TabPage.
				//If TabPage has any subcomponent, it determines if TabControl or not.
				if( tab.m_containedControl != null )
				{
					TabControlW simpleTabControl = (TabControlW) tab.m_containedControl;

					//Wow, Here is recursion!
					HideTab(name, simpleTabControl);
				}
			}
		}

		/// <summary>
		/// This method show the removed tab which is specified
		/// on the m_removedTabs. After inserting tab, tab order is changed.
		/// </summary>
		protected void ShowTab(TabPageW tab, TabControlW tabControl)
		{
			//declare & initialize local variables
			int tempTabIndex;
			TabPage currentTab = null;

			int myTabID = tab.TabIndex;
			int currentTabID = 0;

			//Insert removed tapPage to the end of tabPages collection
			//This TabPage is last tab at this moment.
			tabControl.TabPages.Add(tab);
			tempTabIndex = tabControl.TabPages.IndexOf(tab);

			//If tempTabIndex is over than 1, that means this TabControl has more than two TabPages.
			//Get its current tab's ID and compare with recovered tab's ID. Change Z-Order if recovered
			//tab's ID is less than current tab's ID.
			if( tempTabIndex > 0 )
			{
				currentTab = (TabPageW) tabControl.TabPages[tempTabIndex - 1];
				currentTabID = currentTab.TabIndex;
			}

			//If recovered tab's ID is less than current tab's ID, change Z-order and record it.
			if( myTabID < currentTabID )
			{
				int i = tempTabIndex - 1;
				while( myTabID < currentTabID )
				{
					//Exchange current tab with last tab.
					MoveTab(tabControl, tab, i);

					tempTabIndex--;
					i--;

					if( tempTabIndex <= 0 )
						break;
					else
					{
						currentTab = (TabPageW) tabControl.TabPages[i];
						currentTabID = currentTab.TabIndex;
					}
				}
			}
		}

		/// <summary>
		/// This method recover the specified tabPage
		///
		/// After tab is displayed, removedTab collection should be checked to remove recovered TabPage.
		/// </summary>
		public void ShowTab(String name, TabControlW tabControl)
		{
			int i = 0;
			TabPageW removedTab;
			TabPage selectedTab = tabControl.SelectedTab;
			int removedTabIndex;

			IEnumerator removedTabEnum = tabControl.m_removedTabs.GetEnumerator();
			if( (tabControl.m_removedTabs.Count > 0) && (removedTabEnum.MoveNext()))
			{
				while( true )
				{
					removedTab = (TabPageW) removedTabEnum.Current;

					if( name.CompareTo(removedTab.GetName()) != 0 )
					{
						if ( removedTabEnum.MoveNext() == true )
							continue;
						else
							break;
					}
					else
					{
						//SelectedIndex was changed by TabPage changed event instead
						//of setting SelectedIndex here. If you set SelectedIndex
						//of TabControl here, TabPage selection changed event can't be handled correctly.

						removedTabIndex = tabControl.m_removedTabs.IndexOf(removedTab);
						ShowTab(removedTab, tabControl);
						tabControl.m_removedTabs.RemoveAt(removedTabIndex);

						//When 1 TabPage is found, break.
						break;
					}
				}
			}

			//Determine subcomponent of this TabPage.
			//If TabPage has any subcomponent, it determines if TabControl or not.
			for( i=0; i<= (tabControl.TabPages.Count - 1); i++ )
			{

				TabPageW tab = (TabPageW) tabControl.TabPages[i];

				if( tab.m_containedControl != null )
				{
					TabControlW simpleTabControl = (TabControlW) tab.m_containedControl;

					//Wow, Here is another recursion!
					ShowTab(name, simpleTabControl);
				}
			}

			tabControl.SelectedTab = selectedTab;
		}

		/// <summary>
		/// Helper method to obtain the name of this Widget.
		/// </summary>
		///
		/// <returns>
		/// The name of this Widget as assigned by SetName.
		/// </returns>
		public virtual String GetName()
		{
			return m_sName;
		}

		/// <summary>
		/// This method swaps two TabPages
		/// </summary>
		protected void SwapTabs(TabPageW tab1, TabPageW tab2, TabControlW tabControl)
		{
			//Determine index of each tab
			int idxTab1 = tabControl.TabPages.IndexOf(tab1);
			int idxTab2 = tabControl.TabPages.IndexOf(tab2);

			//Swap two TabPage selectively
			tabControl.TabPages[idxTab1] = tab2;
			tabControl.TabPages[idxTab2] = tab1;
		}

		#endregion

		#region Event Handling
		/// <summary>
		/// This method is invoked on the following events
		/// (1) SelectedIndexChanged event
		/// (2) Code changed SelectedTab or SelectedIndex.
		/// </summary>
		protected void SelectedIndexChangedEvent(Object sender, EventArgs args)
		{
			//Declare local variables
			int eventType;
			int currentIndex;
			MVCArgs	mvcArgs = new MVCArgs();

			currentIndex = SelectedIndex;

			//Basically mvc event system uses SWITCH_TAB event.
			eventType = 50;

			//Initialize this TabControlW position as neither top nor bottom
			m_bFirstPagePosition = false;
			m_bLastPagePosition = false;

			//Event type setting
			mvcArgs.SetEventType(2);

			if((currentIndex == 0) && (!m_bIsChildControl))
			{
				//Change mvc event to first tab page display event
				eventType = 48;

				//This TabControl is displayed on the first TabPage. Only valid
				//when this TabPageW is not internally used.
				m_bFirstPagePosition = true;
			}

			if( (currentIndex == (this.Controls.Count - 1)) && (!m_bIsChildControl) )
			{
				//Change mvc event to last tab page display event
				eventType = 49;

				//This TabControl is displayed last TabPage. Only valid when
				//this TabPageW is not internally used.
				m_bLastPagePosition = true;
			}

			//Notify TabPage changed to subscriber
			FireEvent(eventType, this, mvcArgs);
		}

		/// <summary>
		/// Change current TabPage to previous TabPage. If selected index is 0,
		/// set TabPageW first position flag as true.
		/// </summary>
		protected void On_moveBackPage(IMVCComponent source, MVCArgs args)
		{
			int selectedIndex = SelectedIndex;;

			//Check if currently selected TabPage has sub tabs,
			//Move back sub TabPage, otherwise move back current TabPage
			if( ((TabPageW) SelectedTab).MoveChildPrevPage() == false )
			{
				if( selectedIndex > 0 )
					SelectedIndex = selectedIndex - 1;
				else
					m_bFirstPagePosition = true;
			}
		}

		/// <summary>
		/// Change current TabPage to next TabPage. If selected tab was last tab before event occurs,
		/// set bLastPage flag to true.
		/// </summary>
		protected void On_moveNextPage(IMVCComponent source, MVCArgs args)
		{
			MoveToNextTabPage();
		}

		/// <summary>
		/// This method resolves C# WinForm TabControl's limitation
		/// on hiding / showing TabPage. You should specify a argument
		/// as name of TabPageW to be hidded. Producer should use SetData() /
		/// GetData() method to exchange the name of TabPageW
		/// to be hidded or redisplayed.
		/// </summary>
		protected void OnHideTab(IMVCComponent source, MVCArgs args)
		{
			if( args.GetDataType() == 5 )
			{
				String tabName = (String) args.GetData();

				//Call recursive HideTabPage method to find hided tabPage
				HideTab(tabName, this);
			}
		}

		/// <summary>
		/// This method shows the TabPage which is registered on the removedTab.
		/// You should specify a argument as name of TabPageW to be shown.
		/// </summary>
		protected void OnShowTab(IMVCComponent source, MVCArgs args)
		{
			if( args.GetDataType() == 5 )
			{
				String tabName = (String) args.GetData();

				//Call recursive ShowTab method to find hided tabPage
				ShowTab(tabName, this);
			}
		}

		/// <summary>
		/// This method display the 1st TabPage of current TabControl.
		/// SelectionIndexChanged event will notify 1st TabPage is visualized.
		/// </summary>
		protected void On_displayInitialPage(IMVCComponent source, MVCArgs args)
		{
			SelectedIndex = 0;
			m_bFirstPagePosition = true;
		}

		/// <summary>
		/// Method TabControl_DrawItem(Object, DrawItemEventArgs) draws specific style
		/// of each TabPage. Orignal TabControl's Margin can not be modify, so pen Color
		/// Do not use orignal style(TabDrawMode.Normal), use owner draw style
		/// (TabDrawMode.OwnerDrawFixed).
		/// </summary>
		protected void TabControl_DrawItem(Object sender, DrawItemEventArgs e)
		{
			Color tabTextColor = Color.Black;
			SolidBrush tabTextBrush;


			//Declare local variables
			SizeF tabTextSize = new SizeF();


			Rectangle tabBounds = e.Bounds;
			tabBounds = e.Bounds;
			Rectangle another = this.ClientRectangle;
			Rectangle myBounds = this.GetTabRect(this.TabCount - 1);
			Rectangle eBounds = e.Bounds;
			Rectangle cBounds = this.GetTabRect(this.TabCount - 1);
			Color bckColor = Color.Lavender;
			SolidBrush bckBrush = new SolidBrush(bckColor);
			e.Graphics.FillRectangle(bckBrush, cBounds.Right, eBounds.Top, another.Right - myBounds.Right, tabBounds.Bottom - tabBounds.Top );

			Rectangle eBounds2 = e.Bounds;
			Rectangle cBounds2 = this.ClientRectangle;
			Rectangle tBounds2 = this.ClientRectangle;
			Rectangle me = this.ClientRectangle;
			Color gray = Color.Gray;
			Color gray2 = gray;
			SolidBrush tempBrush = new SolidBrush(gray2);
			Pen tempPen = new Pen(tempBrush);
			e.Graphics.DrawLine(tempPen, me.Right - 1, tBounds2.Top, cBounds2.Right - 1, eBounds2.Bottom);
			Rectangle cBounds3 = this.ClientRectangle;
			Rectangle tBounds3 = this.ClientRectangle;
			Rectangle eBounds3 = this.ClientRectangle;
			Rectangle first = this.ClientRectangle;
			Color white = Color.White;
			Color white2 = white;
			SolidBrush tempBrush2 = new SolidBrush(white2);
			Pen tempPen2 = new Pen(tempBrush2);
			e.Graphics.DrawLine(tempPen2, first.Left, eBounds3.Top, tBounds3.Right, cBounds3.Top);


			Rectangle bounds = e.Bounds;
			Rectangle e_Bounds = e.Bounds;
			Rectangle b_Bounds = e.Bounds;
			Rectangle eot_Bounds = e.Bounds;
			Color blue = Color.LightSteelBlue ;
			Color blue2 = blue;
			SolidBrush bgBrush = new SolidBrush(blue2);




			e.Graphics.FillRectangle(bgBrush, eot_Bounds.Left - 1, b_Bounds.Top,
				e_Bounds.Width + 1, bounds.Height);
		

			//Get a size of tab text
			Rectangle me2 = e.Bounds;
			
			tabTextSize = e.Graphics.MeasureString(TabPages[e.Index].Text, e.Font, me2.Width, StringFormat.GenericDefault);

			//Determine drawing location of this text
			Rectangle xCBounds = e.Bounds;
			float xOffSet = (xCBounds.Width - tabTextSize.Width) * 0.5f;

			Rectangle yCBounds = e.Bounds;
			float yOffSet = (yCBounds.Height - tabTextSize.Height) * 0.5f;

			//Draw a string within bounds of TabPage
			Rectangle tempBounds = e.Bounds;
			Rectangle stringEndBounds = e.Bounds;
			tabTextBrush = new SolidBrush(tabTextColor);
			e.Graphics.DrawString(TabPages[e.Index].Text, e.Font, tabTextBrush, stringEndBounds.Left + xOffSet, tempBounds.Top + yOffSet+ 1, StringFormat.GenericDefault);
			bckBrush.Dispose();
			tempPen.Dispose();
			tempBrush.Dispose();
			tempPen2.Dispose();
			tempBrush2.Dispose();
			bgBrush.Dispose();
			tabTextBrush.Dispose();
		}


		/// <summary>
		/// This method remove the specified TabPage. If order of tabPageToRemove is larger
		/// than current tab's order, change TabPage order in ascending order.
		/// Or if order of tabPageToReomove is less than current tab's order, change TabPage friendly with descending order.
		/// </summary>
		// Moves a tab to a place of its tab control; setting TabPages[i] to a tab already in the
		// collection does not swap the two on Mono.
		protected void MoveTab(TabControlW tabControl, TabPage tab, int index)
		{
			tabControl.TabPages.Remove(tab);
			tabControl.TabPages.Insert(index, tab);
		}

		protected void RemoveTabPage(TabControlW tabControl, TabPage tabPageToRemove)
		{
			//declare & initialize local variables.
			TabPageW tempTabPage;
			int tempIndex;
			int locSelectedIndex = tabControl.SelectedIndex;		//original tab index
			int tabPageToRemoveIndex = tabControl.TabPages.IndexOf(tabPageToRemove);

			//Change TabPage position ascending order.
			if( tabPageToRemoveIndex < locSelectedIndex )
			{
				tempIndex = tabPageToRemoveIndex + 1;
				while( tabPageToRemoveIndex < locSelectedIndex )
				{
					tempTabPage = (TabPageW) tabControl.TabPages[tempIndex];
					MoveTab(tabControl, tabPageToRemove, tempIndex);

					tabPageToRemoveIndex++;
					tempIndex++;
				}
			}

			//Change TabPage position descending order.
			//In order to recover tabPages original location, change TabPage Z-order.
			if( tabPageToRemoveIndex > (locSelectedIndex + 1) )
			{
				tempIndex = tabPageToRemoveIndex - 1;
				while( tabPageToRemoveIndex > (locSelectedIndex + 1) )
				{
					tempTabPage = (TabPageW) tabControl.TabPages[tempIndex];
					MoveTab(tabControl, tabPageToRemove, tempIndex);

					tabPageToRemoveIndex--;
					tempIndex--;
				}
			}

			//Remove target TabPage. Original TabPage location can be recovered in its ascending
			//or descending order.
			tabControl.TabPages.Remove(tabPageToRemove);
		}

		/// <summary>
		/// This method checks whether selected TabPages has next TabPage.
		/// If so, change SelectedIndex to next TabPage and return 1. Otherwise set LastPageProperty
		/// true and return 0.
		/// </summary>
		protected int ResultChangeToNextTab()
		{
			int result;

			if( SelectedIndex < this.Controls.Count - 1 )
			{
				SelectedIndex++;
				result = 1;
			}
			else
			{
				m_bLastPagePosition = true;
				result = 0;
			}

			return result;
		}

		/// <summary>
		/// If selected index is last tab index, return 0.
		/// Otherwise increment SelectedIndex and return 1.
		/// If current SelectedTabPage has child TabPage, check its
		/// child Tab and set to SelectedTabPage instead of parent tab.
		///
		/// If current selected TabPage has child TabControl, chect wheteher the
		/// child TabControl can be moved to next TabPage. If Child TabControl is
		/// last TabPage, move selected TabPage.
		/// </summary>
		protected int ChangeToNextTab()
		{
			int result;
			TabPageW currentTab = SelectedTab as TabPageW;

			if( currentTab.IsSubTabControl() )
			{
				result = (currentTab.GetSubTabControl() as TabControlW).ResultChangeToNextTab();
				if( result == 0 )
				{
					return ResultChangeToNextTab();
				}
				else
				{
					return result;
				}
			}
			else
			{
				return ResultChangeToNextTab();
			}
		}

		/// <summary>
		/// This method checks whether selected TabPages is valid
		/// for moving to next tab page or not. If TabPage contains
		/// some contorls(eg. XceedGrid instance), and Row has 'empty'
		/// required, you should enter proper value. If not, TabPage
		///	don't be moved to next TabPage.
		/// </summary>
		protected bool IsMoveValid(TabPageW tabPage)
		{
			//Declare local variables
			MVCArgs args;
			ValidateData vData = new ValidateData();

			//Create MVCArgs as check widgets
			args = new MVCArgs();
			args.SetEventType(46);
			args.SetDataType(16);
			args.SetData(vData);

			//Produce validate event
			args.SetEventType(2);
			tabPage.FireEvent(46, tabPage, args);

			//Check whether empty value exists or not
			return !vData.Cancel();
		}

		/// <summary>
		/// This method checks whether current TabPage has empty required value
		/// If Empty value does not occurs in TabPage instance who has XceedGrid,
		/// return 1. Otherwise return 2.
		/// </summary>
		protected int ResultMoveTab(TabPageW tab)
		{
			//init local variable as 2
			//that means moving TabPage is invalid.
			int result = 2;

			if( IsMoveValid(tab) )
			{
				if( SelectedIndex < (this.Controls.Count - 1) )
					result = 1;
				else
					result = 0;
			}

			return result;
		}

		/// <summary>
		/// This method checks whether next page can be displayed or not.
		/// If selected TabPage has subTabControl and subTab has next TabPage,
		/// return 1. Otherwise return 0. If current TabPage can not be moved
		/// to next TabPage because of invalid empty value, return 2.
		/// </summary>
		protected int CanMoveNextPage()
		{
			TabPageW currentTabPage = SelectedTab as TabPageW;

			//If current selected TabPage has SubTabControl,
			//check whether SubTabControl contains next TabPage or not
			if( currentTabPage.IsSubTabControl() )
			{
				int result =
					(currentTabPage.GetSubTabControl() as TabControlW).CanMoveNextPage();

				if( result == 0 )
				{
					//If subTabControl is at the last of tabPage, check this TabControl.
					return ResultMoveTab(currentTabPage);
				}
				else
				{
					//Return 1 or 2.
					return result;
				}
			}
			else
			{
				//Has no subTabControl, so return 0, 1 or 2.
				return ResultMoveTab(currentTabPage);
			}
		}

		/// <summary>
		/// This method moves to next TabPage. This can requested by parent widget
		///  for moving to next TabPage.
		/// </summary>
		protected void MoveToNextTabPage()
		{
			if( CanMoveNextPage() != 2 )
			{
				ChangeToNextTab();
			}
		}
		#endregion
	}
}
