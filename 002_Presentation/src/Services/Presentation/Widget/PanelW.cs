/*
 * Panel that lays out child controls on a grid of equal cells and keeps them placed as the panel
 * resizes. Each PlaceItem call records a ControlPosition with a one-based cell, a span in cells
 * and a resize flag. It then adds the control and runs UpdateControls, as do MoveItem, ResizeItem,
 * EnableResize, RemoveItem and every Resize event. Event calls are passed to a private WidgetImpl,
 * and LoadWidget passes loading on to each direct child that is itself a widget.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.Widget
{
	// We need to implement the Listener interface.
	//        
	//
	public class PanelW : System.Windows.Forms.Panel, DRARATEC.Presentation.Services.MVCFramework.IWidget
	{
		/// <summary>
		/// Grid counts set by DefineGrid; both must stay above zero, since UpdateControls divides
		/// the panel size by them.
		/// </summary>
		private	int m_nHorizontalGrids;
		private int m_nVerticalGrids;
		private string m_psName;

		private WidgetImpl m_WidgetImpl ;

		/// <summary>
		/// ControlPosition entries in placement order; the panel's Controls collection holds the
		/// same controls.
		/// </summary>
		ArrayList m_ControlPositionList;


		// Member function
		public PanelW()
		{
			Initialize();
		}

		public void Initialize()
		{
			m_WidgetImpl = new WidgetImpl();
			m_ControlPositionList = new ArrayList();
			// Starts with a single cell so UpdateControls cannot divide by zero before DefineGrid
			// is called.
			DefineGrid(1, 1);
			this.Resize += new EventHandler(OnResizeEvent);
		}

		/// <summary>
		/// Cell size is the integer quotient, and each control sits 4 pixels inside its cell with 8
		/// taken off its span. For example, with a 300x200 panel on a 3x2 grid, cells are 100x100,
		/// so an item at column 2, row 1 spanning 1x2 goes to (104, 4) at 92x192.
		/// </summary>
		public void UpdateControls([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bAddingControl)
		{
			int gridWidth = this.Width / m_nHorizontalGrids;
			int gridHeight = this.Height / m_nVerticalGrids;

	        System.Collections.IEnumerator e = m_ControlPositionList.GetEnumerator();
			while ( e.MoveNext() )
			{
				ControlPosition pItem = (ControlPosition) e.Current;
				int horizontalPosition = pItem.GetHorizontalPosition();
				int verticalPosition = pItem.GetVerticalPosition();
				Control child = pItem.GetControl();

				child.Location = new System.Drawing.Point((horizontalPosition - 1) * gridWidth + 4,
					(verticalPosition - 1) * gridHeight + 4);
				// Non-resizable controls are sized only when bAddingControl is true, so they keep
				// their first size while their position still follows the grid.
				if (pItem.IsResizable() || bAddingControl)
				{
					child.Size = new System.Drawing.Size(pItem.GetControlWidth() * gridWidth - 8,
						pItem.GetControlHeight() * gridHeight - 8);
				}
			}
		}

		//Methods inherited from IMVCComponent
		public virtual void AddListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			m_WidgetImpl.AddListener(mvcComponent);
		}
		public virtual void FireEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			m_WidgetImpl.FireEvent(eventType, sender, args);
		}

        public virtual bool ProcessEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			return m_WidgetImpl.ProcessEvent(eventType, sender, args);
		}
		public virtual void RegisterHandler(int eventType, DRARATEC.Presentation.Services.MVCFramework.EventProcessor eventProcessor)
		{
			m_WidgetImpl.RegisterHandler(eventType, eventProcessor);
		}
		public virtual void RemoveListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			m_WidgetImpl.RemoveListener(mvcComponent);
		}

		/// <summary>
		/// Does not relayout; the new grid applies at the next UpdateControls call, such as a
		/// resize or placement.
		/// </summary>
		public void DefineGrid(int horizontalGrids, int verticalGrids)
		{
			m_nVerticalGrids = verticalGrids;
			m_nHorizontalGrids = horizontalGrids;
		}
		/// <summary>
		/// Note the vertical-then-horizontal order; every entry for this control is moved, and an
		/// unknown control only triggers a relayout.
		/// </summary>
		public void MoveItem(Control child, int verticalPosition, int horizontalPosition)
		{
			if (child != null)
			{
				ControlPosition pItem;
	            System.Collections.IEnumerator e = m_ControlPositionList.GetEnumerator();
				while ( e.MoveNext() )
				{
					pItem = (ControlPosition) e.Current;
					if (child == pItem.GetControl())
					{
						pItem.SetVerticalPosition(verticalPosition);
						pItem.SetHorizontalPosition(horizontalPosition);
					}
				}

				UpdateControls(false);
			}
		}

		/// <summary>
		/// Adds a new entry without checking for an existing one, so placing the same control twice
		/// gives it two entries.
		/// </summary>
		public void PlaceItem(Control child, int verticalPosition, int horizontalPosition,
		    int controlWidth	, int controlHeight ,[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool resize)
		{
			if (child != null)
			{
				ControlPosition pItem = new ControlPosition();
				pItem.SetControl(child);
				pItem.EnableResize(resize);
				pItem.SetControlWidth(controlWidth);
				pItem.SetControlHeight(controlHeight);
				pItem.SetHorizontalPosition(horizontalPosition);
				pItem.SetVerticalPosition(verticalPosition);
				m_ControlPositionList.Add(pItem);
				this.Controls.Add(child);
				// When Adding control we need to change the default behaviour
				// to resize the widget so that it is the correct size
				UpdateControls(true);
			}
		}
		/// <summary>
		/// Places the control in one resizable cell.
		/// </summary>
		public void PlaceItem(Control child, int verticalPosition,
				  int horizontalPosition)
		{
			if (child != null)
			{
				ControlPosition pItem = new ControlPosition();
				pItem.SetControl(child);
				pItem.EnableResize(true);
				pItem.SetControlWidth(1);
				pItem.SetControlHeight(1);
				pItem.SetHorizontalPosition(horizontalPosition);
				pItem.SetVerticalPosition(verticalPosition);
				m_ControlPositionList.Add(pItem);
				this.Controls.Add(child);
				// When Adding control we need to change the default behaviour
				// to resize the widget so that it is the correct size
				UpdateControls(true);
			}
		}
		public void RemoveItem(Control child)
		{
			if (child != null)
			{
				ControlPosition pRemoved = null;
	            System.Collections.IEnumerator e = m_ControlPositionList.GetEnumerator();
				while( e.MoveNext() )
				{
					if (((ControlPosition) e.Current).GetControl() == child)
					{
						// Remove the Element
						this.Controls.Remove(child);
						pRemoved = (ControlPosition) e.Current;
					}
				}
				// Removal waits until after the loop because changing an ArrayList while
				// enumerating it throws InvalidOperationException. When the control is absent,
				// pRemoved stays null and ArrayList.Remove does nothing. With duplicate entries,
				// only the last match leaves the list.
				m_ControlPositionList.Remove(pRemoved);
				UpdateControls(false);
			}
		}
		public void ResizeItem(Control child, int controlWidth,
						  int controlHeight)
		{
			if (child != null)
			{
				ControlPosition pItem;

	            System.Collections.IEnumerator e = m_ControlPositionList.GetEnumerator();
				while ( e.MoveNext() )
				{
					pItem = (ControlPosition) e.Current;
					if (pItem.GetControl() == child)
					{
						pItem.SetControlWidth(controlWidth);
						pItem.SetControlHeight(controlHeight);
					}
				}

				UpdateControls(false);
			}
		}
		public void EnableResize(Control child, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool resize)
		{
			if (child != null)
			{
	            System.Collections.IEnumerator e = m_ControlPositionList.GetEnumerator();
				while ( e.MoveNext() )
				{
					ControlPosition pItem = (ControlPosition) e.Current;
					if (pItem.GetControl() == child)
					{
						pItem.EnableResize(resize);
					}
				}
				UpdateControls(false);
			}
		}

		// Window Event.. Required to work ItemDispatch.h
		//
		public void OnResizeEvent(object sender, EventArgs e)
		{
			UpdateControls(false);
		}

		public virtual void SetName(string sName)
		{
			m_psName=sName;
		}
		public virtual string GetName()
		{
			return m_psName;
		}
		/// <summary>
		/// Only direct children are visited; a child PanelW repeats this for its own children.
		/// </summary>
		public virtual void LoadWidget()
		{
			ControlCollection nestedWidgetCollection = Controls;
			Type IW;
			IW = typeof(DRARATEC.Presentation.Services.MVCFramework.IWidget);

	        System.Collections.IEnumerator e = nestedWidgetCollection.GetEnumerator();
			while ( e.MoveNext() )
			{
				Control eachCtrl = (Control) e.Current;
				if (IW.IsInstanceOfType(eachCtrl))
				{
					(eachCtrl as DRARATEC.Presentation.Services.MVCFramework.IWidget).LoadWidget();
				}
			}
		}
	};
}
