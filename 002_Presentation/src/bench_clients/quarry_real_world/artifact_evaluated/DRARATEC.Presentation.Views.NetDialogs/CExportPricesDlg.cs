namespace DRARATEC.Presentation.Views.NetDialogs
{
    internal partial class CExportPricesWindow : System.Windows.Forms.Form
    {
        public static CExportPricesWindow m_pInstance;

        private System.Windows.Forms.TreeListViewItem m_RootItem;
        private System.Collections.ArrayList m_PriceTypesList;
        private System.Windows.Forms.TreeListView m_CategoryList;
        private System.Windows.Forms.Button[] m_buttons;
        private System.Windows.Forms.ColumnHeader m_DescHeader;
        private System.Windows.Forms.ColumnHeader m_PNHeader;
        private System.Windows.Forms.ColumnHeader[] m_PriceHeaders;
        private unsafe DRARATEC.Presentation.Views.Dialogs.CPriceFormatDlg* m_PriceFormatDlg;
        private uint m_uPriceFormat;
        private uint m_uOwnPriceFormat;

        public CExportPricesWindow()
        {
            this.Initialize();
        }

        public static CExportPricesWindow GetInstance()
        {
            if (m_pInstance == null)
            {
                m_pInstance = new CExportPricesWindow();
            }
            return m_pInstance;
        }

        public static void Destroy()
        {
            if (m_pInstance != null)
            {
                m_pInstance.Dispose(true);
                m_pInstance = null;
            }
        }

        public void CleanUp()
        {
            int i;
            if (m_RootItem != null)
            {
                System.Collections.IEnumerator enum1 = m_RootItem.Items.GetEnumerator();
                if (enum1.MoveNext() == true)
                {
                    do
                    {
                        System.Windows.Forms.TreeListViewItem category = (System.Windows.Forms.TreeListViewItem)enum1.Current;

                        DRARATEC.Presentation.Services.MVCFramework.CCategory pCategory = (DRARATEC.Presentation.Services.MVCFramework.CCategory)category.Tag;

                        System.Collections.IEnumerator enum2 = category.Items.GetEnumerator();
                        if (enum2.MoveNext() == true)
                        {
                            do
                            {
                                System.Windows.Forms.TreeListViewItem pItem = enum2.Current as System.Windows.Forms.TreeListViewItem;
                                pItem.Tag = null;
                            }
                            while (enum2.MoveNext() == true);
                        }

                        category.Tag = null;
                        pCategory.Dispose();
                    }
                    while (enum1.MoveNext() == true);
                }
                m_RootItem.Items.Clear();
                m_RootItem = null;
            }

            if (m_PriceHeaders != null)
            {
                for (i = 0; i < m_PriceHeaders.Length; i++)
                {
                    m_CategoryList.Columns.Remove(m_PriceHeaders[i]);
                }
            }
            m_CategoryList.Items.Clear();
            m_PriceTypesList.Clear();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            CloseWindow();
        }

        private unsafe void AddCheckedItems(System.Windows.Forms.TreeListViewItem item, DRARATEC.Services.Database.CDbGroup* pGroup)
        {
            bool bChecked = true;

            System.Collections.IEnumerator enum1 = item.Items.GetEnumerator();
            if (enum1.MoveNext() == true)
            {
                do
                {
                    System.Windows.Forms.TreeListViewItem subItem = enum1.Current as System.Windows.Forms.TreeListViewItem;

                    if (subItem.Checked == bChecked)
                    {
                        DRARATEC.Presentation.Services.MVCFramework.TemplatePart templatePart = subItem.Tag as DRARATEC.Presentation.Services.MVCFramework.TemplatePart;

                        DRARATEC.Services.Database.CTComponent* pTComponent = templatePart.GetTComponent();
                        Module.AddComponentToGroup(pGroup, pTComponent);
                    }
                }
                while (enum1.MoveNext() == true);
            }
        }

        private void AddPriceItems(DRARATEC.Presentation.Services.MVCFramework.IPart part, System.Windows.Forms.TreeListViewItem treeItem)
        {
            System.Collections.IEnumerator enum1 = m_PriceTypesList.GetEnumerator();
            if (enum1.MoveNext() == true)
            {
                do
                {
                    DRARATEC.Presentation.Services.MVCFramework.PriceData priceData = (DRARATEC.Presentation.Services.MVCFramework.PriceData)enum1.Current;
                    treeItem.SubItems.Add(part.get_PriceStr(priceData.Type));
                }
                while (enum1.MoveNext() == true);
            }
        }

        private void CloseWindow()
        {
            RestorePriceFormat();
            CleanUp();
            this.Hide();
        }

        private void OnCancelBtn_Click(object sender, System.EventArgs e)
        {
            CloseWindow();
        }
    }
}
