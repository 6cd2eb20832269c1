/*
 * Shows two side-by-side views of parts, one of orderable options and one of installed items, and
 * turns the user's actions on them into outgoing MVC events. Incoming update events refill the
 * trees through GetTreeItem, which nests category and part entries and keeps each source entry in
 * the row's Tag. The Add and Remove buttons, double clicks, the Insert and Delete keys, the Copy
 * and Configure buttons and the status context menu all read the current selection back from those
 * Tags and fire an event carrying the selected IPart. SetInstalledView can replace the installed
 * list with a ComponentBitmapW, and m_bInstalledViewSet then sends installed selection and updates
 * to the bitmap instead. Initialize must build the controls before any handler or public method
 * runs.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Controller;

namespace DRARATEC.Presentation.Services.Widget
{
    /// <summary>
    /// This is the SelectorW widget that defines the user interface needed
    /// to select (Orderable,Installed) a component.
    /// </summary>
    internal unsafe partial class SelectorW : PanelW
    {
        #region Private Fields

        /// <summary>
        /// The button loops walk exactly this many entries of m_buttons, and CreateButtons fills
        /// indices 0 to 3, so adding a button means raising this count as well.
        /// </summary>
        private const int BUTTONS_QTY = 4;

        /// <summary>
        /// Values exchanged with Module.GetInstallType and SetInstallType. A component whose
        /// install type is neither value leaves the status submenu check marks as they were.
        /// </summary>
        private const uint INSTALL_NEW = 1;
        private const uint INSTALL_EXISTING = 2;

        /// <summary>
        /// The index order is fixed by CreateButtons: 0 add, 1 remove, 2 copy, 3 configure.
        /// SetInstalledView and ListInstalled_SelectedIndexChanged reach copy and configure through
        /// indices 2 and 3.
        /// </summary>
        private Button[] m_buttons;

        private Label m_LabelOrderable;
        private Label m_LabelInstalled;

        /// <summary>
        /// Each row's Tag holds the IPart or CCategory that GetTreeItem built it from, and the
        /// selection helpers read the part back from that Tag.
        /// </summary>
        private TreeListView m_ListOrderable;
        private TreeListView m_ListInstalled;
        
        /// <summary>
        /// Created only by SetInstalledView and null until then, so every use here is guarded by
        /// m_bInstalledViewSet.
        /// </summary>
        private ComponentBitmapW m_ViewInstalled;

        private ComboBox m_OrderableComboBox;

        /// <summary>
        /// CreateLists assigns these fields twice, so once it returns they refer to the installed
        /// list's headers.
        /// </summary>
        private ColumnHeader m_partNoCol;
        private ColumnHeader m_descriptionCol;
        private ColumnHeader m_priceCol;

        /// <summary>
        /// One menu instance is attached to both lists.
        /// </summary>
        private ContextMenu m_contextMenu;
        private MenuItem m_statusMenuItem;
        private MenuItem m_statusNewMenuItem;
        private MenuItem m_statusExistingMenuItem;

        /// <summary>
        /// False after Initialize, set by SetInstalledView and never cleared in this class. It
        /// decides whether installed selection and installed updates go to m_ViewInstalled or to
        /// m_ListInstalled.
        /// </summary>
        private bool m_bInstalledViewSet;
        #endregion

        #region Events Processors

        /// <summary>
        /// Appends to the orderable tree and does not clear it; On_updateOrderableEvent clears it
        /// first. Each top-level entry becomes one row with its children nested beneath it, and
        /// null rows are skipped. The top row is then selected so that Add has a target at once. On
        /// an empty collection TopItem is null and nothing gets selected.
        /// </summary>
        public void SetOrderableList( PartCollection collection, int priceType )
        {
            foreach( IPartEntry currentEntry in collection)
            {
                TreeListViewItem currentItem = GetTreeItem( currentEntry, priceType);

                if( currentItem != null) m_ListOrderable.Items.Add( currentItem);
            }

            ListViewItem firstItem = m_ListOrderable.TopItem;

            if ( firstItem != null) firstItem.Selected = true;
        }

        /// <summary>
        /// Matches by Name using string.CompareTo, which is a culture-sensitive comparison, and
        /// changes every button that matches. A name with no match does nothing, and a null name
        /// matches nothing because CompareTo(null) is positive.
        /// </summary>
        public void EnableButton( string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                // Compare button names with the one provided
                if ( m_buttons[i].Name.CompareTo( button) == 0 )
                {
                    // If found, enable it
                    m_buttons[i].Enabled = true;
                }
            }
        }

        /// <summary>
        /// Uses the same name matching as EnableButton, but sets Enabled to false.
        /// </summary>
        public void DisableButton( string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                // Compare button names with the one provided
                if ( m_buttons[i].Name.CompareTo( button) == 0 )
                {
                    // If found, disable it
                    m_buttons[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Uses the same name matching as EnableButton and hides the button without disabling it.
        /// </summary>
        public void HideButton( string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                // Compare button names with the one provided
                if ( m_buttons[i].Name.CompareTo( button) == 0 )
                {
                    // If found, hide it
                    m_buttons[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Uses the same name matching as EnableButton and makes a hidden button visible again.
        /// </summary>
        public void UnHideButton( string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                // Compare button names with the one provided
                if ( m_buttons[i].Name.CompareTo( button) == 0 )
                {
                    // If found, show it
                    m_buttons[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// Works like SetOrderableList, but on the installed tree. It appends too, so
        /// On_updateInstalledEvent clears the tree before calling it.
        /// </summary>
        public void SetInstalledList( PartCollection collection, int priceType )
        {
            foreach (IPartEntry currentEntry in collection)
            {
                TreeListViewItem currentItem = GetTreeItem( currentEntry, priceType);

                if( currentItem != null) m_ListInstalled.Items.Add( currentItem);
            }

            ListViewItem firstItem = m_ListInstalled.TopItem;

            if (firstItem != null) firstItem.Selected = true;
        }

        /// <summary>
        /// Wraps the combo box's SelectedValue as outgoing FILTER_DATA and fires
        /// FILTER_ORDERABLE_LIST_EVENT. The value is passed on unchanged, even when nothing is
        /// selected.
        /// </summary>
        public void OrderableComboBoxChanged(object sender, EventArgs e)
        {
            MVCArgs args = new MVCArgs();

            args.SetDataType( DataType.FILTER_DATA);
            args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING);

            args.SetData( m_OrderableComboBox.SelectedValue);

            FireEvent( MenuCmdEvents.FILTER_ORDERABLE_LIST_EVENT, this, args);
        }

        /// <summary>
        /// Clears the tree before checking the data type. An update carrying any type other than
        /// SECTION_DATA_PARTS therefore leaves the orderable list empty rather than unchanged.
        /// </summary>
        public void On_updateOrderableEvent(IMVCComponent source, MVCArgs args)
        {
            m_ListOrderable.Items.Clear();

            if ( args.GetDataType() == DataType.SECTION_DATA_PARTS)
            {
                SectionData sectionData = (SectionData) args.GetData();

                SetOrderableList( sectionData.GetParts(), sectionData.GetPriceType());
            }
        }

        /// <summary>
        /// Unlike the orderable handler, this one changes nothing unless the data type matches. In
        /// bitmap mode the parts go to m_ViewInstalled without the price type, and Invalidate makes
        /// it repaint. In list mode the tree is cleared and rebuilt.
        /// </summary>
        public void On_updateInstalledEvent(IMVCComponent source, MVCArgs args)
        {
            if( args.GetDataType() == DataType.SECTION_DATA_PARTS)
            {
                SectionData sectionData = (SectionData) args.GetData();

                if( m_bInstalledViewSet)
                {
                    m_ViewInstalled.SetInstalledList( sectionData.GetParts());

                    m_ViewInstalled.Invalidate();
                }
                else
                {
                    m_ListInstalled.Items.Clear();
                    SetInstalledList( sectionData.GetParts(), sectionData.GetPriceType());
                }
            }
        }

        /// <summary>
        /// Under the same SECTION_DATA_PARTS type, this event's data is cast straight to
        /// PartCollection, while the other two update handlers expect a SectionData.
        /// </summary>
        public void On_updateFilterListEvent(IMVCComponent source, MVCArgs args)
        {
            if( args.GetDataType() == DataType.SECTION_DATA_PARTS)
            {
                PartCollection collection = (PartCollection) args.GetData();

                SetOrderableFilterList( collection);
            }
        }

        /// <summary>
        /// Puts the bitmap in the same grid cell as m_ListInstalled (4, 12, 10, 10) and hides and
        /// disables the list, so the bitmap takes its place.
        /// </summary>
        public void SetInstalledView(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            m_ViewInstalled = new ComponentBitmapW( pComponent);
            m_ViewInstalled.SetComponentSide( SideToDraw.FrontSide);

            PlaceItem( m_ViewInstalled, 4, 12, 10, 10, true);

            m_ListInstalled.Visible = false;
            m_ListInstalled.Enabled = false;
            m_bInstalledViewSet = true;

            // Setting zoom to 100%
            m_ViewInstalled.SetScaleSize( 1f);

            // m_buttons[0] is always a add button
            m_buttons[2].Enabled = true;
            // In list mode these two buttons follow the selection through
            // ListInstalled_SelectedIndexChanged. Here they are enabled straight away, so the
            // click handlers' null checks are what keep an empty selection from firing anything.
            m_buttons[3].Enabled = true;
        }

        /// <summary>
        /// In bitmap mode the removing event clears the bitmap's selected part. In list mode this
        /// handler does nothing.
        /// </summary>
        public void On_ItemRemoved(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs arg)
        {
            if( m_bInstalledViewSet)
            {
                m_ViewInstalled.SetSelectedPart( null);
            }
        }
        #endregion

        #region Internal Methods

        // Define each one of the different grids where the objects in this case the
        // combo box and ListView will be placed
        private void Initialize()
        {
            // define the grid of this widget
            this.DefineGrid( 21, 15);

            // allow this widget resizability
            this.Anchor = (AnchorStyles) ( AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom );

            // create aditional stuff
            CreateButtons();
            // The buttons have to exist before the lists: the SelectedIndexChanged handler that
            // CreateLists attaches reads m_buttons[2] and m_buttons[3].
            CreateLists();
            CreateLabels();

            // Starts the installed side in list mode until SetInstalledView is called.
            m_bInstalledViewSet = false;
        }

        private void RegisterHandlers()
        {
            // Binds the two refill events to their handlers. The installed handler also covers
            // bitmap mode.
            RegisterHandler( MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, new EventProcessor( On_updateOrderableEvent));
            RegisterHandler( MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT, new EventProcessor( On_updateInstalledEvent));

            // The filter result replaces the orderable rows through a separate handler that
            // expects a bare PartCollection.
            RegisterHandler( MenuCmdEvents.SELECTOR_FILTERLIST_EVENT, new EventProcessor( On_updateFilterListEvent));

            // Lets the bitmap drop its selection while an item is being removed.
            RegisterHandler( MenuCmdEvents.ITEM_REMOVING_EVENT, new EventProcessor( On_ItemRemoved));
        }

        private void CreateButtons()
        {
            // Copy and configure start disabled until an installed part is selected or
            // SetInstalledView runs. Add and remove stay enabled, and their handlers check for an
            // empty selection themselves.
            m_buttons = new Button[BUTTONS_QTY];

            // Create an "Add" button
            m_buttons[0] = new Button();
            m_buttons[0].Text = ">>";
            // EnableButton and the other name-based methods find buttons by this Name, so each
            // Name here must match the ButtonTypes value that callers pass.
            m_buttons[0].Name = ButtonTypes.ADD_BUTTON;
            m_buttons[0].Click += new EventHandler(this.AddBtn_Click);
            PlaceItem( m_buttons[0], 7, 11, 1, 2, true);

            // Create a "Remove" button
            m_buttons[1] = new Button();
            m_buttons[1].Text = "<<";
            m_buttons[1].Name = ButtonTypes.REMOVE_BUTTON;
            m_buttons[1].Click += new EventHandler(this.DelBtn_Click);
            PlaceItem( m_buttons[1], 9, 11, 1, 2, true);

            // Create a "Copy" button
            m_buttons[2] = new Button();
            m_buttons[2].Text = "Copy";
            m_buttons[2].Name = ButtonTypes.COPY_BUTTON;
            m_buttons[2].Click += new EventHandler(this.CopyBtn_Click);
            m_buttons[2].Enabled = false;
            PlaceItem( m_buttons[2], 14, 16, 3, 2, true);

            // Create a "Configure" button
            m_buttons[3] = new Button();
            m_buttons[3].Text = "Configure";
            m_buttons[3].Name = ButtonTypes.CONFIGURE_BUTTON;
            m_buttons[3].Click += new EventHandler(this.ConfigBtn_Click);
            m_buttons[3].Enabled = false;
            PlaceItem( m_buttons[3], 14, 19, 3, 2, true);
        }

        private void CreateLists()
        {
            // Creation of the status popup menu (for m_ListInstalled).
            m_contextMenu = new ContextMenu();
            m_statusMenuItem = new MenuItem();
            m_statusNewMenuItem = new MenuItem();
            m_statusExistingMenuItem = new MenuItem();
            // The submenu below reads the installed selection each time it opens.
            m_contextMenu.Popup += new EventHandler(this.ContextMenu_Popup);

            // "Set Status" main menu item.
            m_statusMenuItem.Popup += new EventHandler(this.StatusMenuItem_Popup);
            // StatusMenuItem_Popup sets the New and Existing check marks from the selected
            // installed part whenever this submenu opens.
            m_statusMenuItem.MenuItems.AddRange( new MenuItem[] { m_statusNewMenuItem, m_statusExistingMenuItem});
            m_statusMenuItem.Text = "Set Status";

            // "New" sub menu item.
            m_statusNewMenuItem.Index = 0;
            m_statusNewMenuItem.Text = "New";
            m_statusNewMenuItem.Click += new EventHandler(this.StatusNewMenuItem_Click);

            // "Existing" sub menu item.
            m_statusExistingMenuItem.Index = 1;
            m_statusExistingMenuItem.Text = "Existing";
            m_statusExistingMenuItem.Click += new EventHandler(this.StatusExistingMenuItem_Click);

            // Creation of the orderable list
            m_partNoCol = new ColumnHeader();
            m_partNoCol.Text = "Part No.";
            m_partNoCol.Width = 85;

            m_descriptionCol = new ColumnHeader();
            m_descriptionCol.Text = "Description";
            m_descriptionCol.Width = 160;

            m_priceCol = new ColumnHeader();
            m_priceCol.Text = "Price";
            m_priceCol.Width = 82;

            // HideSelection false keeps the selected row highlighted after focus moves to a
            // button, which matters because Add reads that selection after the click.
            m_ListOrderable = new TreeListView();

            m_ListOrderable.ShowPlusMinus = true;
            m_ListOrderable.HideSelection = false;
            m_ListOrderable.SmallImageList = new ImageList();
            m_ListOrderable.UseXPHighlightStyle = true;

            //transfer double click and insert to the AddBtn_Click
            m_ListOrderable.DoubleClick += new EventHandler( this.AddBtn_Click);
            m_ListOrderable.KeyUp += new KeyEventHandler( this.KeyInsert);

            this.PlaceItem( m_ListOrderable, 4, 1, 10, 10, true);

            m_ListOrderable.Columns.Add( m_partNoCol);
            m_ListOrderable.Columns.Add( m_descriptionCol);
            m_ListOrderable.Columns.Add( m_priceCol);

            // Both lists share this menu. Its status items always act on the selected installed
            // part, because GetSelectedInstalledPart is what they read.
            m_ListOrderable.ContextMenu = m_contextMenu;

            //// Create the installed list

            m_partNoCol = new ColumnHeader();
            m_partNoCol.Text = "Part No.";
            m_partNoCol.Width = 85;

            m_descriptionCol = new ColumnHeader();
            m_descriptionCol.Text = "Description";
            m_descriptionCol.Width = 160;

            m_priceCol = new ColumnHeader();
            m_priceCol.Text = "Price";
            m_priceCol.Width = 82;

            m_ListInstalled = new TreeListView();

            m_ListInstalled.ShowPlusMinus = true;
            m_ListInstalled.HideSelection = false;
            m_ListInstalled.SmallImageList = new ImageList();
            m_ListInstalled.UseXPHighlightStyle = true;

            //transfer double click and delete to the DelBtn_Click
            m_ListInstalled.DoubleClick += new EventHandler( this.DelBtn_Click);
            m_ListInstalled.KeyUp += new KeyEventHandler( this.KeyDelete);
            // Keeps copy and configure enabled only while the installed selection resolves to an
            // IPart.
            m_ListInstalled.SelectedIndexChanged += new EventHandler( this.ListInstalled_SelectedIndexChanged);

            // SetInstalledView later puts the bitmap in this same cell.
            this.PlaceItem( m_ListInstalled, 4, 12, 10, 10, true);

            m_ListInstalled.Columns.Add( m_partNoCol);
            m_ListInstalled.Columns.Add( m_descriptionCol);
            m_ListInstalled.Columns.Add( m_priceCol);

            m_ListInstalled.ContextMenu = m_contextMenu;
        }

        private void CreateLabels()
        {
            // Create a label for the orderable part of the widget
            m_LabelOrderable = new Label();
            m_LabelOrderable.Text = "Orderable Options:";
            m_LabelOrderable.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            // Each label sits at the same column offset as the list it heads, 1 and 12.
            PlaceItem( m_LabelOrderable, 2, 1, 8, 2, true);

            // Create a label for the installed part of the widget
            m_LabelInstalled = new Label();
            m_LabelInstalled.Text = "Installed Items:";
            m_LabelInstalled.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem( m_LabelInstalled, 2, 12, 8, 2, true);
        }

        /// <summary>
        /// Fires INSERT_ORDERABLE_EVENT only when the selected row's Tag is an IPart. A category
        /// row or no selection fires nothing. Focus goes back to the orderable list either way, so
        /// a following Insert key press reaches its KeyUp handler.
        /// </summary>
        private void AddBtn_Click(object sender, EventArgs e)
        {
             MVCArgs args;
             IPart part = GetSelectedOrderablePart();

             if ( part != null )
             {
                 args = new MVCArgs();
                 args.SetData( part );
                 args.SetDataType( DataType.IPART );
                 args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );

                 FireEvent( MenuCmdEvents.INSERT_ORDERABLE_EVENT, this, args );
             }

            // Set focuse on the orderable list
            m_ListOrderable.Focus();
        }

        /// <summary>
        /// Same pattern on the installed side, firing REMOVE_INSTALLED_EVENT. In bitmap mode the
        /// part comes from the bitmap's selection, not from the list.
        /// </summary>
        private void DelBtn_Click(object sender, EventArgs e)
        {
            MVCArgs args;
            IPart part = GetSelectedInstalledPart();

            args = new MVCArgs();

            if ( part != null )
            {
                args.SetData( part );
                args.SetDataType( DataType.IPART );
                args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );

                FireEvent( MenuCmdEvents.REMOVE_INSTALLED_EVENT, this, args );
            }

            // Set focuse on the installed list
            m_ListInstalled.Focus();
        }

        /// <summary>
        /// Fires COPY_INSTALLED_EVENT for the selected installed part, taken from the list or the
        /// bitmap depending on the mode. It fires nothing when no part is selected.
        /// </summary>
        private void CopyBtn_Click(object sender, EventArgs e)
        {
            MVCArgs args;

            IPart part = GetSelectedInstalledPart();

            args = new MVCArgs();

            if ( part != null)
            {
                args.SetData( part);
                args.SetDataType( DataType.IPART);
                args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING);

                FireEvent( MenuCmdEvents.COPY_INSTALLED_EVENT, this, args);
            }

            // Set focuse on the installed list
            m_ListInstalled.Focus();
        }

        /// <summary>
        /// Fires CONFIGURE_COMPONENT_EVENT with the selected installed part. Args are built even
        /// when there is no selection, but then nothing is fired.
        /// </summary>
        private void ConfigBtn_Click(object sender, EventArgs e)
        {
            MVCArgs args;
            
            IPart part = GetSelectedInstalledPart();

            args = new MVCArgs();

            // If there is an item selected, store it on the args variable.
            if ( part != null )
            {
                args.SetData( part );
                args.SetDataType( DataType.IPART );
                args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );

                FireEvent( MenuCmdEvents.CONFIGURE_COMPONENT_EVENT, this, args );
            }

            // Set focuse on the installed list
            m_ListInstalled.Focus();
        }

        private void LoadWidget()
        {
        }

        /// <summary>
        /// A KeyUp handler that reacts only to Insert. It passes null EventArgs, which AddBtn_Click
        /// never reads.
        /// </summary>
        private void KeyInsert( object sender, KeyEventArgs args)
        {
            // Check if pressed key was the Insert one.
            if ( args.KeyCode == Keys.Insert )
            {
                // Generate an "Add" event.
                this.AddBtn_Click( this, null);
            }
        }

        /// <summary>
        /// A KeyUp handler that reacts only to Delete, routing it through the same null-checked
        /// path as the remove button.
        /// </summary>
        private void KeyDelete( object sender, KeyEventArgs args)
        {
            // Check if pressed key was the delete one.
            if ( args.KeyCode == Keys.Delete )
            {
                // Generate an "Delete" event.
                this.DelBtn_Click( this, null);
            }
        }

        /// <summary>
        ///  This is the event raised when the selected item in the list of
        ///  Installed Items changes.
        /// </summary>
        /// <param name="sender">
        ///  This parameter is the event sender.
        /// </param>
        /// <param name="e">
        ///  An empty parameter for this event.
        /// </param>
        private void ListInstalled_SelectedIndexChanged( object sender, EventArgs e)
        {
            // A category row or an empty selection disables both buttons. The Enabled checks only
            // skip assigning a value that is already set.
            if ( GetSelectedInstalledPart() != null)
            {
                if ( !m_buttons[2].Enabled)
                {
                    m_buttons[2].Enabled = true;
                }

                if ( !m_buttons[3].Enabled)
                {
                    m_buttons[3].Enabled = true;
                }
            }
            else
            {
                if ( m_buttons[2].Enabled != false)
                {
                    m_buttons[2].Enabled = false;
                }

                if ( m_buttons[3].Enabled != false)
                {
                    m_buttons[3].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the check marks each time the submenu opens, so the click handlers' Checked
        /// tests reflect the current part. With no selection, or an install type other than the two
        /// constants, the marks keep their previous state.
        /// </summary>
        private void StatusMenuItem_Popup( object sender, EventArgs e)
        {
            IPart selectedPart = GetSelectedInstalledPart();

            if ( selectedPart != null )
            {
                uint installType = Module.GetInstallType( (CVisualObject *) selectedPart.GetComponent());

                if ( installType == INSTALL_NEW )
                {
                    m_statusExistingMenuItem.Checked = false;
                    m_statusNewMenuItem.Checked = true;
                }
                else if ( installType == INSTALL_EXISTING )
                {
                    m_statusExistingMenuItem.Checked = true;
                    m_statusNewMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// The Checked guard means choosing the status that is already set fires nothing. Otherwise
        /// the install type is written to the component first and COMPONENT_STATUS_CHANGED_EVENT is
        /// fired afterwards. The check marks are not changed here; the next popup refreshes them.
        /// </summary>
        private void StatusNewMenuItem_Click( object sender, EventArgs e)
        {
            // Check if the menu item wasn't already selected
            if ( !m_statusNewMenuItem.Checked )
            {
                MVCArgs args;
                IPart selectedPart = GetSelectedInstalledPart();

                args = new MVCArgs();

                if ( selectedPart != null )
                {
                    Module.SetInstallType( (CVisualObject *) selectedPart.GetComponent(), INSTALL_NEW );

                    args.SetData( selectedPart );
                    args.SetDataType( DataType.IPART );
                    args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );

                    FireEvent( MenuCmdEvents.COMPONENT_STATUS_CHANGED_EVENT, this, args );
                }
            }
        }

        /// <summary>
        /// Mirrors StatusNewMenuItem_Click with INSTALL_EXISTING: same guard, same write-then-fire
        /// order, same event.
        /// </summary>
        private void StatusExistingMenuItem_Click( object sender, EventArgs e)
        {
            // Check if the menu item wasn't already selected
            if ( !m_statusExistingMenuItem.Checked )
            {
                MVCArgs args;
                IPart selectedPart = GetSelectedInstalledPart();

                args = new MVCArgs();

                if ( selectedPart != null )
                {
                    Module.SetInstallType( (CVisualObject *) selectedPart.GetComponent(), INSTALL_EXISTING );

                    args.SetData( selectedPart );
                    args.SetDataType( DataType.IPART );
                    args.SetEventType( (int)MVC_EVENT.EVENT_OUTGOING );

                    FireEvent( MenuCmdEvents.COMPONENT_STATUS_CHANGED_EVENT, this, args );
                }
            }
        }

        /// <summary>
        /// This function returns a reference to the selected 
        /// IPart object stored in the list in the orderable size
        /// of this widget.
        /// </summary>
        /// <returns>
        ///  Reference to the selected IPart Object in the orderable
        ///  list.
        /// </returns>
        private IPart GetSelectedOrderablePart()
        {
            // Returns null when nothing is selected or when the selected row's Tag is not an
            // IPart. AddBtn_Click relies on that null to skip firing.
            IPart selectedPart = null;

            TreeListViewItem selectedItem = this.m_ListOrderable.SelectedItem;

            if ( selectedItem != null && selectedItem.Tag != null && typeof( IPart).IsInstanceOfType( selectedItem.Tag))
            {
                selectedPart = (IPart) selectedItem.Tag;
            }

            return selectedPart;
        }

        /// <summary>
        /// Chooses the source by mode: the bitmap's own selection once SetInstalledView has run,
        /// otherwise the Tag of the list's selected row, with the same IPart test as the orderable
        /// side.
        /// </summary>
        private IPart GetSelectedInstalledPart()
        {
            IPart part = null;
            TreeListViewItem item = null;

            if ( m_bInstalledViewSet)
            {
                part = m_ViewInstalled.GetSelectedPart();
            }
            else
            {
                item = this.m_ListInstalled.SelectedItem;

                if ( item != null && item.Tag != null && typeof( IPart).IsInstanceOfType( item.Tag))
                {
                    part = (IPart) item.Tag;
                }
            }

            return part;

        }

        /// <summary>
        /// Builds a row recursively from an entry and all its descendants. A part entry gives three
        /// columns (part number, description, price string) and gets a back color only when
        /// ColorToPaint is not empty. A category entry gives a single description column. nommUse
        /// is read again on each recursive call.
        /// </summary>
        private TreeListViewItem GetTreeItem( IPartEntry parentEntry, int priceType)
        {
            IPart part;
            TreeListViewItem item = null;
            uint nommUse = ConfigSelectCtr.GetNommUse();

            if( parentEntry.get_EntryType() == EntryType.PartEntry)
            {
                part = (IPart) parentEntry;

                item = new TreeListViewItem( part.get_PartNumber( nommUse));
                item.SubItems.Add( part.get_Description());
                item.SubItems.Add( part.get_PriceStr( priceType, nommUse));

                item.Tag = part;
                if ( !part.get_ColorToPaint().IsEmpty) item.BackColor = part.get_ColorToPaint();
            }
            else if( parentEntry.get_EntryType() == EntryType.CategoryEntry)
            {
                CCategory category = ( CCategory) parentEntry;

                item = new TreeListViewItem( category.get_Description());
                item.Tag = category;
            }

            // Children are nested under the row just built. For example, a category holding two
            // parts becomes one category row with two three-column child rows, and null children
            // are skipped.
            foreach( IPartEntry entry in parentEntry.GetChildParts())
            {
                TreeListViewItem childItem = GetTreeItem( entry, priceType);

                if( childItem != null) item.Items.Add( childItem);
            }

            return item;
        }
        #endregion
    }
}
