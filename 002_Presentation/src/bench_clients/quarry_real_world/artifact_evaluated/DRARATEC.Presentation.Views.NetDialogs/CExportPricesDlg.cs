/*
 * A single shared Windows Forms dialog that lists the catalog's parts by category, with one price
 * column per price type, and writes the parts the user checks to a CSV file. GetInstance creates
 * the window lazily and Destroy disposes it. LoadPrices fills the columns and tree from the
 * database object, and CleanUp empties them again, so each new load should follow a CleanUp.
 * Export turns the checked rows into module-allocated groups via GetSelectedGroups, passes them to
 * CExportPricesCsv.Write with the chosen price format, and deletes them in a finally block.
 * Closing the window, Cancel and a successful export all run CloseWindow, which resets the
 * currency option and clears the tree.
 */
namespace DRARATEC.Presentation.Views.NetDialogs
{
    internal partial class CExportPricesWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Null until GetInstance creates the window; Destroy disposes it and resets it to null, so
        /// the next GetInstance builds a new one.
        /// </summary>
        public static CExportPricesWindow m_pInstance;

        private System.Windows.Forms.TreeListViewItem m_RootItem;
        private System.Collections.ArrayList m_PriceTypesList;
        private System.Windows.Forms.TreeListView m_CategoryList;
        private System.Windows.Forms.Button[] m_buttons;
        private System.Windows.Forms.ColumnHeader m_DescHeader;
        private System.Windows.Forms.ColumnHeader m_PNHeader;
        private System.Windows.Forms.ColumnHeader[] m_PriceHeaders;
        private unsafe DRARATEC.Presentation.Views.Dialogs.CPriceFormatDlg* m_PriceFormatDlg;
        /// <summary>
        /// Format passed to CExportPricesCsv.Write; m_uOwnPriceFormat keeps the starting number
        /// format that RestorePriceFormat returns to.
        /// </summary>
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
                // Clearing the field stops GetInstance from handing out the disposed form.
                m_pInstance = null;
            }
        }

        /// <summary>
        /// Undoes LoadPrices. For each category row it drops the part rows' Tag references, clears
        /// the category's Tag and disposes its CCategory. It then removes the price columns,
        /// leaving Part number and Description, and empties the tree and the price type list. With
        /// m_RootItem null, as before any LoadPrices, the tree walk is skipped.
        /// </summary>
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

                        // The Tag is cleared before Dispose so the tree row no longer refers to
                        // the disposed category.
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
            // Emptying the list lets the next LoadPrices start from the database's types alone
            // instead of appending to the old ones.
            m_PriceTypesList.Clear();
        }

        /// <summary>
        /// Every close path, the title-bar button included, runs CloseWindow; the cancel flag is
        /// left as it is, so the close goes ahead.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            CloseWindow();
        }

        /// <summary>
        /// Adds the template component of each checked child row to pGroup and skips unchecked
        /// rows. Each child's Tag must be a TemplatePart, as LoadPrices sets it, or the as-cast
        /// yields null and GetTComponent throws.
        /// </summary>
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

        /// <summary>
        /// Adds one subitem per price type in m_PriceTypesList order, matching the price columns
        /// LoadPrices appends after Part number and Description. With two price types, a row reads
        /// part number, description, price 1, price 2.
        /// </summary>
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

        /// <summary>
        /// Puts the currency option back before clearing the tree, and reports Cancel even when
        /// reached after a successful export.
        /// </summary>
        private void CloseWindow()
        {
            RestorePriceFormat();
            CleanUp();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void OnCancelBtn_Click(object sender, System.EventArgs e)
        {
            CloseWindow();
        }

        private System.Windows.Forms.CheckBox m_CurrencySign;

        private void Initialize()
        {
            this.Text = "Export prices";
            this.ClientSize = new System.Drawing.Size(720, 480);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.m_PriceTypesList = new System.Collections.ArrayList();
            // Starts in plain number format; m_uPriceFormat follows it until the checkbox changes.
            this.m_uOwnPriceFormat = DRARATEC.Services.Persistent.CExportPricesCsv.PRICE_FORMAT_NUMBER;
            this.m_uPriceFormat = this.m_uOwnPriceFormat;

            this.m_CategoryList = new System.Windows.Forms.TreeListView();
            this.m_CategoryList.CheckBoxes = true;
            this.m_CategoryList.ShowPlusMinus = true;
            this.m_CategoryList.SetBounds(12, 12, 696, 412);
            this.m_PNHeader = new System.Windows.Forms.ColumnHeader();
            this.m_PNHeader.Text = "Part number";
            this.m_PNHeader.Width = 160;
            this.m_DescHeader = new System.Windows.Forms.ColumnHeader();
            this.m_DescHeader.Text = "Description";
            this.m_DescHeader.Width = 300;
            this.m_CategoryList.Columns.Add(this.m_PNHeader);
            this.m_CategoryList.Columns.Add(this.m_DescHeader);

            this.m_CurrencySign = new System.Windows.Forms.CheckBox();
            this.m_CurrencySign.Text = "Prices with currency sign";
            this.m_CurrencySign.SetBounds(12, 440, 250, 24);
            this.m_CurrencySign.CheckedChanged += new System.EventHandler(this.OnPriceFormat_Changed);

            this.m_buttons = new System.Windows.Forms.Button[2];
            this.m_buttons[0] = new System.Windows.Forms.Button();
            this.m_buttons[0].Text = "Export...";
            this.m_buttons[0].SetBounds(536, 440, 84, 26);
            this.m_buttons[0].Click += new System.EventHandler(this.OnExportBtn_Click);
            this.m_buttons[1] = new System.Windows.Forms.Button();
            this.m_buttons[1].Text = "Cancel";
            this.m_buttons[1].SetBounds(624, 440, 84, 26);
            this.m_buttons[1].Click += new System.EventHandler(this.OnCancelBtn_Click);
            // Makes Esc act as the Cancel button, which also runs CloseWindow.
            this.CancelButton = this.m_buttons[1];
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.m_CategoryList, this.m_CurrencySign, this.m_buttons[0], this.m_buttons[1] });
        }

        // Fills the tree: the catalog's export categories, each with its parts and a price per price type.
        public unsafe void LoadPrices()
        {
            DRARATEC.Services.Database.DatabaseObject db = Module.GetDatabase()->GetObject();
            // AddRange appends, so a second LoadPrices without a CleanUp in between would list
            // every price type twice.
            this.m_PriceTypesList.AddRange(db.m_priceTypes);
            // Price columns come after the two fixed ones, so price type i lands in column i + 2.
            this.m_PriceHeaders = new System.Windows.Forms.ColumnHeader[this.m_PriceTypesList.Count];
            for (int i = 0; i < this.m_PriceHeaders.Length; i++)
            {
                this.m_PriceHeaders[i] = new System.Windows.Forms.ColumnHeader();
                this.m_PriceHeaders[i].Text = ((DRARATEC.Presentation.Services.MVCFramework.PriceData)this.m_PriceTypesList[i]).Description;
                this.m_PriceHeaders[i].Width = 110;
                this.m_PriceHeaders[i].TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                this.m_CategoryList.Columns.Add(this.m_PriceHeaders[i]);
            }
            this.m_RootItem = new System.Windows.Forms.TreeListViewItem("Catalog");
            foreach (DRARATEC.Presentation.Services.MVCFramework.CatalogData categoryData in db.m_categories)
            {
                DRARATEC.Presentation.Services.MVCFramework.CCategory pCategory = new DRARATEC.Presentation.Services.MVCFramework.CCategory();
                pCategory.set_Description(categoryData.Description);
                pCategory.set_EntryType(DRARATEC.Presentation.Services.MVCFramework.EntryType.CategoryEntry);
                System.Windows.Forms.TreeListViewItem category = new System.Windows.Forms.TreeListViewItem(categoryData.Description);
                category.Tag = pCategory;
                foreach (System.IntPtr pTComponent in db.m_templates)
                {
                    // Every template is scanned for every category and kept only when its
                    // m_sCategory equals the category's ID. Categories with no matching templates
                    // still get an empty row, and templates matching no category are not shown.
                    if (((DRARATEC.Services.Database.CTComponent*)pTComponent)->GetObject().m_sCategory != categoryData.ID)
                        continue;
                    DRARATEC.Presentation.Services.MVCFramework.TemplatePart part = new DRARATEC.Presentation.Services.MVCFramework.TemplatePart((DRARATEC.Services.Database.CTComponent*)pTComponent);
                    pCategory.AddChild(part);
                    System.Windows.Forms.TreeListViewItem item = new System.Windows.Forms.TreeListViewItem(part.get_PartNumber());
                    item.SubItems.Add(part.get_Description());
                    AddPriceItems(part, item);
                    // The Tag links the row to its TemplatePart for AddCheckedItems; CleanUp
                    // clears it.
                    item.Tag = part;
                    category.Items.Add(item);
                }
                this.m_RootItem.Items.Add(category);
            }
            this.m_CategoryList.Items.Add(this.m_RootItem);
        }

        // One group per category, holding its checked parts.
        public unsafe GroupPtrList* GetSelectedGroups()
        {
            // Collects the addresses of the groups that end up with at least one component.
            System.Collections.ArrayList groups = new System.Collections.ArrayList();
            foreach (System.Windows.Forms.TreeListViewItem category in this.m_RootItem.Items)
            {
                DRARATEC.Services.Database.DbGroupObject group = new DRARATEC.Services.Database.DbGroupObject();
                group.m_sName = category.Text;
                // The group is allocated through Module.NewObject and filled through pGroup, while
                // its emptiness is read back from the managed group object below.
                DRARATEC.Services.Database.CDbGroup* pGroup = (DRARATEC.Services.Database.CDbGroup*)Module.NewObject(group);
                AddCheckedItems(category, pGroup);
                // Groups left empty are deleted at once, so the returned list holds only groups
                // with checked parts, and it is an empty list when nothing is checked. The caller
                // owns the list and every group in it, and LoadPrices must have set m_RootItem
                // first.
                if (group.m_components.Count > 0)
                    groups.Add((System.IntPtr)pGroup);
                else
                    Module.DeleteObject(pGroup);
            }
            return (GroupPtrList*)Module.NewObject(groups);
        }

        private unsafe void OnExportBtn_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Title = "Export prices";
            dlg.Filter = "CSV file (*.csv)|*.csv";
            dlg.FileName = "Prices.csv";
            // Cancelling the file dialog leaves the window open and unchanged.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            try
            {
                ExportPrices(dlg.FileName);
            }
            catch (System.Exception ex)
            {
                // On failure the message is shown and the window stays open with the selection
                // intact, so another file can be chosen.
                System.Windows.Forms.MessageBox.Show("The prices were not written: " + ex.Message, dlg.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            CloseWindow();
        }

        public unsafe void ExportPrices(string fileName)
        {
            // Allocated before the try, so the finally below frees it whether or not Write
            // succeeds.
            GroupPtrList* groups = GetSelectedGroups();
            try
            {
                DRARATEC.Services.Persistent.CExportPricesCsv.Write(groups, this.m_PriceTypesList, this.m_uPriceFormat, fileName);
            }
            finally
            {
                // Each group is deleted before the list that holds their addresses; an exception
                // from Write still reaches OnExportBtn_Click after this cleanup.
                foreach (System.IntPtr pGroup in groups->GetObject())
                    Module.DeleteObject((void*)pGroup);
                Module.DeleteObject(groups);
            }
        }

        private void OnPriceFormat_Changed(object sender, System.EventArgs e)
        {
            // Checked selects the currency format, unchecked the plain number format.
            this.m_uPriceFormat = this.m_CurrencySign.Checked ? DRARATEC.Services.Persistent.CExportPricesCsv.PRICE_FORMAT_CURRENCY : DRARATEC.Services.Persistent.CExportPricesCsv.PRICE_FORMAT_NUMBER;
        }

        private void RestorePriceFormat()
        {
            this.m_uPriceFormat = this.m_uOwnPriceFormat;
            // Unchecking a checked box raises CheckedChanged, which sets the number format again,
            // matching the assignment above.
            this.m_CurrencySign.Checked = false;
        }
    }
}
