/*
 * Creates the orderable filter combo on first use and fills it with the descriptions of a
 * collection's category entries. The context menu offers the status item only when an installed
 * part is selected in the installed list.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
    internal unsafe partial class SelectorW
    {
        public SelectorW()
        {
            Initialize();
            RegisterHandlers();
        }

        // The categories the orderable list can be filtered by, in a combo box above it.
        public void SetOrderableFilterList( PartCollection collection)
        {
            // The combo is created, hooked and placed only once; later calls reuse it, so its
            // handler is never attached twice.
            if ( m_OrderableComboBox == null)
            {
                m_OrderableComboBox = new ComboBox();
                m_OrderableComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                m_OrderableComboBox.SelectedIndexChanged += new EventHandler( this.OrderableComboBoxChanged);
                PlaceItem( m_OrderableComboBox, 1, 1, 10, 1, true);
            }
            // Other entry types are skipped, so a collection without categories leaves the combo
            // empty.
            m_OrderableComboBox.Items.Clear();
            foreach ( IPartEntry entry in collection)
            {
                if ( entry.get_EntryType() == EntryType.CategoryEntry)
                    m_OrderableComboBox.Items.Add( ((CCategory) entry).get_Description());
            }
        }

        // The status menu is for the installed items only.
        private void ContextMenu_Popup( object sender, EventArgs e)
        {
            // The menu is rebuilt on each popup, so the status item never stays over the other
            // list.
            m_contextMenu.MenuItems.Clear();
            if ( m_contextMenu.SourceControl == m_ListInstalled && GetSelectedInstalledPart() != null)
                m_contextMenu.MenuItems.Add( m_statusMenuItem);
        }
    }
}
