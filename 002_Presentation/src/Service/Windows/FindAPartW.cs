/*
 * A single shared modal dialog that searches the catalog templates for a text and lets the user
 * build an order from the matches. Search wraps each matching template in a TemplatePart, lists it
 * in the upper view, and moves the progress bar forward. Adding a match copies it into the lower
 * order view and into m_SelectedParts, which keeps one entry for each unit ordered. The selected
 * price type sets m_CurrPrice, which drives every price column and the totals. After the dialog
 * closes, callers read IsOk and GetSelectedParts, and CleanUp empties the order before the next
 * showing.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Views.NetDialogs
{
    internal partial class FindAPartW : Form
    {
        /// <summary>
        /// Created lazily by GetInstance; it is public, so other code can also read or replace it
        /// directly.
        /// </summary>
        public static FindAPartW m_pInstance;
        /// <summary>
        /// Indexed by creation order in Initialize: 0 Add to quote, 1 Cancel, 2 Search, 3 Add
        /// &gt;&gt;, 4 &lt;&lt; Remove. The handlers refer to the buttons by these indexes.
        /// </summary>
        private System.Windows.Forms.Button[] m_buttons;
        private const int BUTTONS_QTY = 5;
        private RECTDLG m_DlgRect;
        private ComboBox m_Prices;
        private GroupBox m_MatchOpts;
        private GroupBox m_UsingOpts;
        private CheckBox m_ByPartNo;
        private CheckBox m_ByDesc;
        private RadioButton m_All;
        private RadioButton m_Partial;
        private ProgressBar m_Searching;
        private Label m_SearchFor;
        private Label m_Using;
        private Label m_SelectPrice;
        private Label m_AvailOpts;
        private Label m_OrderedItems;
        private Label m_TotalCost;
        private Label m_TotalQty;
        private Label m_PriceType;
        private int m_CurrPrice;
        private TextBox m_SearchForField;
        private ListView m_ItemsView;
        private ListView m_OrderView;
        /// <summary>
        /// Holds one reference for each unit ordered, so a part added three times appears three
        /// times, and Count is the total quantity shown.
        /// </summary>
        private PartCollection m_SelectedParts;
        private double m_dTotalOrder;
        private bool m_Found;
        /// <summary>
        /// Becomes true only through Add to quote and is cleared by CleanUp; Cancel leaves it
        /// unchanged.
        /// </summary>
        private bool m_isOk;

        public FindAPartW()
        {
            this.m_Found = false;
            this.m_isOk = false;
            this.Initialize();
        }

        /// <summary>
        /// nProgress must lie within the 0 to 100 range set in Initialize; ProgressBar throws
        /// ArgumentOutOfRangeException for a value outside it.
        /// </summary>
        public void SetProgress(int nProgress)
        {
            this.m_Searching.Value = nProgress;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Resets both lists, the order collection, the totals and the OK flag. The search text,
        /// option boxes, price type and progress bar keep their values.
        /// </summary>
        public void CleanUp()
        {
            this.m_ItemsView.Items.Clear();
            this.m_OrderView.Items.Clear();
            this.m_TotalCost.Text = "$0.00";
            this.m_TotalQty.Text = "0";
            this.m_dTotalOrder = 0.0;
            this.m_SelectedParts.Clear();
            this.m_isOk = false;
        }

        /// <summary>
        /// Builds the dialog on first use and returns the same object afterwards. A form shown with
        /// ShowDialog is hidden rather than disposed when it closes, so it can be shown again.
        /// </summary>
        public static FindAPartW GetInstance()
        {
            if (FindAPartW.m_pInstance == null)
            {
                FindAPartW.m_pInstance = new FindAPartW();
            }
            return FindAPartW.m_pInstance;
        }

        private void Initialize()
        {
            this.m_DlgRect = new RECTDLG(0, 0, 700, 520);
            this.Text = "Find a part";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(this.m_DlgRect.width, this.m_DlgRect.height);
            this.m_SelectedParts = new PartCollection();

            this.m_SearchFor = this.AddLabel("Search for:", 12, 12, 90);
            this.m_SearchForField = new TextBox();
            this.m_SearchForField.SetBounds(100, 10, 300, 22);
            this.m_SearchForField.TextChanged += new EventHandler(this.OnSearchTxt_TextChanged);
            this.m_SearchForField.KeyPress += new KeyPressEventHandler(this.OnSearchTextEnter_KeyPress);

            this.m_Using = this.AddLabel("Using:", 12, 40, 90);
            this.m_UsingOpts = new GroupBox();
            this.m_UsingOpts.SetBounds(12, 58, 200, 70);
            this.m_ByPartNo = new CheckBox();
            this.m_ByPartNo.Text = "By part number";
            // Part-number search starts checked, so typing text alone is enough to enable Search.
            this.m_ByPartNo.Checked = true;
            this.m_ByPartNo.SetBounds(10, 16, 180, 22);
            this.m_ByPartNo.Click += new EventHandler(this.OnCbPartNo_Click);
            this.m_ByDesc = new CheckBox();
            this.m_ByDesc.Text = "By description";
            this.m_ByDesc.SetBounds(10, 40, 180, 22);
            this.m_ByDesc.Click += new EventHandler(this.OnCbDescription_Click);
            this.m_UsingOpts.Controls.AddRange(new Control[] { this.m_ByPartNo, this.m_ByDesc });

            this.m_MatchOpts = new GroupBox();
            this.m_MatchOpts.Text = "Match";
            this.m_MatchOpts.SetBounds(224, 58, 176, 70);
            this.m_All = new RadioButton();
            this.m_All.Text = "All";
            this.m_All.Checked = true;
            this.m_All.SetBounds(10, 16, 150, 22);
            this.m_Partial = new RadioButton();
            this.m_Partial.Text = "Partial";
            this.m_Partial.SetBounds(10, 40, 150, 22);
            this.m_MatchOpts.Controls.AddRange(new Control[] { this.m_All, this.m_Partial });

            this.m_SelectPrice = this.AddLabel("Price type:", 420, 12, 80);
            this.m_Prices = new ComboBox();
            this.m_Prices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_Prices.DisplayMember = "Description";
            this.m_Prices.SetBounds(500, 10, 188, 22);
            unsafe
            {
                foreach (PriceData price in Module.GetDatabase()->GetObject().m_priceTypes)
                    this.m_Prices.Items.Add(price);
            }
            // The two handlers run in subscription order. The first stores the new Type in
            // m_CurrPrice, and only then does OnPriceChanged reprice the lists with that value.
            this.m_Prices.SelectedIndexChanged += new EventHandler(this.OnPriceType_SelectIndexChanged);
            this.m_Prices.SelectedIndexChanged += new EventHandler(this.OnPriceChanged);
            this.m_PriceType = this.AddLabel("", 420, 40, 268);

            this.m_Searching = new ProgressBar();
            this.m_Searching.SetBounds(420, 100, 268, 20);
            this.m_Searching.Minimum = 0;
            this.m_Searching.Maximum = 100;

            this.m_AvailOpts = this.AddLabel("Available options:", 12, 140, 300);
            this.m_ItemsView = this.AddPartList(12, 160);
            this.m_ItemsView.DoubleClick += new EventHandler(this.OnItem_DoubleClick);
            this.m_OrderedItems = this.AddLabel("Ordered items:", 12, 312, 300);
            this.m_OrderView = this.AddPartList(12, 332);
            this.m_OrderView.DoubleClick += new EventHandler(this.OnOrder_DoubleClick);
            this.m_TotalQty = this.AddLabel("0", 12, 488, 150);
            this.m_TotalCost = this.AddLabel("$0.00", 170, 488, 200);

            string[] names = { "Add to quote", "Cancel", "Search", "Add >>", "<< Remove" };
            EventHandler[] handlers = { new EventHandler(this.AddToQuoteBtn_Click), new EventHandler(this.OnCancelBtn_Click),
                new EventHandler(this.OnSearch_Click), new EventHandler(this.OnAddToOrder_Click), new EventHandler(this.OnRemoveFromOrder_Click) };
            int[] left = { 508, 604, 420, 604, 604 };
            int[] top = { 482, 482, 70, 200, 370 };
            this.m_buttons = new Button[BUTTONS_QTY];
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                this.m_buttons[i] = new Button();
                this.m_buttons[i].Text = names[i];
                this.m_buttons[i].SetBounds(left[i], top[i], 84, 26);
                this.m_buttons[i].Click += handlers[i];
            }
            // Search starts disabled because the text box starts empty.
            this.m_buttons[2].Enabled = false;
            // When Add >> takes focus, focus goes straight back to the items list, which keeps the
            // list focused for the check in OnAddToOrder_Click.
            this.m_buttons[3].GotFocus += new EventHandler(this.OnOrderFocus);
            this.CancelButton = this.m_buttons[1];

            this.Controls.AddRange(new Control[] { this.m_SearchForField, this.m_UsingOpts, this.m_MatchOpts, this.m_Prices, this.m_Searching, this.m_ItemsView, this.m_OrderView });
            this.Controls.AddRange(this.m_buttons);
            // Selecting index 0 fires both price handlers once, so m_CurrPrice and the price label
            // start out set. This needs at least one price type, or setting the index throws
            // ArgumentOutOfRangeException.
            this.m_Prices.SelectedIndex = 0;
        }

        private Label AddLabel(string text, int x, int y, int width)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(x, y, width, 20);
            this.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Column positions 0 to 3 (part number, description, quantity, price) are the SubItems
        /// indexes used elsewhere. The widths 110+300+60+100 add to 570, which fits the 580-pixel
        /// list. HideSelection is false so selected rows stay visible while a button holds focus.
        /// </summary>
        private ListView AddPartList(int x, int y)
        {
            ListView list = new ListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.HideSelection = false;
            list.Columns.Add("Part number", 110, HorizontalAlignment.Left);
            list.Columns.Add("Description", 300, HorizontalAlignment.Left);
            list.Columns.Add("Quantity", 60, HorizontalAlignment.Right);
            list.Columns.Add("Price", 100, HorizontalAlignment.Right);
            list.SetBounds(x, y, 580, 140);
            return list;
        }

        public bool IsOk()
        {
            return this.m_isOk;
        }

        public PartCollection GetSelectedParts()
        {
            return this.m_SelectedParts;
        }

        // Looks for the text in the catalog: by part number (the whole of it with All, a part of it with
        // Partial) and by description (always partial).
        private unsafe void Search()
        {
            // The trimmed, upper-cased text is what Matches receives for every template.
            string text = this.m_SearchForField.Text.Trim().ToUpperInvariant();
            System.Collections.ArrayList templates = Module.GetDatabase()->GetObject().m_templates;
            this.m_ItemsView.Items.Clear();
            this.m_Found = false;
            for (int i = 0; i < templates.Count; i++)
            {
                // Each element of m_templates must be a boxed IntPtr. It is unboxed into a
                // template pointer, and every search makes new TemplatePart objects for it.
                TemplatePart part = new TemplatePart((DRARATEC.Services.Database.CTComponent*)(IntPtr)templates[i]);
                if (part.GetTComponent()->GetObject().Matches(text, this.m_ByPartNo.Checked, this.m_ByDesc.Checked, this.m_All.Checked))
                {
                    this.m_ItemsView.Items.Add(this.NewPartItem(part, 1));
                    this.m_Found = true;
                }
                // Progress is the share of templates checked so far; with 4 templates it goes 25,
                // 50, 75, 100. With no templates the loop never runs, so there is no division by
                // zero and the bar keeps its old value.
                this.SetProgress((i + 1) * 100 / templates.Count);
            }
            // E.g. three matches show "Available options: 3".
            this.m_AvailOpts.Text = this.m_Found ? "Available options: " + this.m_ItemsView.Items.Count : "Available options: no part found";
        }

        /// <summary>
        /// Fills the four columns in AddPartList's order and keeps the part in Tag, where the add,
        /// remove, reprice and lookup code read it back. The price uses the current price type.
        /// </summary>
        private ListViewItem NewPartItem(IPart part, int quantity)
        {
            ListViewItem item = new ListViewItem(part.get_PartNumber());
            item.SubItems.Add(part.get_Description());
            item.SubItems.Add(quantity.ToString());
            item.SubItems.Add(part.get_PriceStr(this.m_CurrPrice));
            item.Tag = part;
            return item;
        }

        /// <summary>
        /// Each selected match adds one unit: a new row with quantity 1 when no order row has the
        /// same ID, otherwise one more on that row. E.g. adding part 7 twice leaves one row with
        /// quantity 2 and two entries in m_SelectedParts.
        /// </summary>
        private void AddItemToOrder()
        {
            foreach (ListViewItem selected in this.m_ItemsView.SelectedItems)
            {
                IPart part = (IPart)selected.Tag;
                ListViewItem ordered = this.FindOrdered(part);
                if (ordered == null)
                    this.m_OrderView.Items.Add(this.NewPartItem(part, 1));
                else
                    ordered.SubItems[2].Text = (Int32.Parse(ordered.SubItems[2].Text) + 1).ToString();
                this.m_SelectedParts.Add(part);
            }
            this.UpdateTotal();
        }

        /// <summary>
        /// Each selected order row loses one unit: a quantity of 2 becomes 1, and a quantity of 1
        /// removes the row.
        /// </summary>
        private void RemoveItemFromOrder()
        {
            foreach (ListViewItem selected in this.m_OrderView.SelectedItems)
            {
                IPart part = (IPart)selected.Tag;
                int quantity = Int32.Parse(selected.SubItems[2].Text) - 1;
                if (quantity == 0)
                    this.m_OrderView.Items.Remove(selected);
                else
                    selected.SubItems[2].Text = quantity.ToString();
                // CollectionBase's Remove takes out the first entry equal to the row's Tag and
                // throws ArgumentException when there is none.
                this.m_SelectedParts.Remove(part);
            }
            this.UpdateTotal();
        }

        /// <summary>
        /// Compares by ID rather than by object, because each search builds new TemplatePart
        /// objects for the same templates. Returns null when no row has that ID.
        /// </summary>
        private ListViewItem FindOrdered(IPart part)
        {
            foreach (ListViewItem item in this.m_OrderView.Items)
                if (((IPart)item.Tag).get_ID() == part.get_ID())
                    return item;
            return null;
        }

        /// <summary>
        /// Recomputes the total from scratch at the current price type. Because m_SelectedParts
        /// keeps one entry per unit, quantities are counted: a part at 12.50 ordered twice gives
        /// 25.00 and a quantity of 2.
        /// </summary>
        private void UpdateTotal()
        {
            this.m_dTotalOrder = 0.0;
            foreach (IPart part in this.m_SelectedParts)
                this.m_dTotalOrder += part.get_PriceValue(this.m_CurrPrice);
            this.m_TotalQty.Text = this.m_SelectedParts.Count.ToString();
            this.m_TotalCost.Text = DRARATEC.Services.Database.TComponentObject.FormatPrice(this.m_dTotalOrder);
        }

        /// <summary>
        /// Rewrites the price column of every row in both lists, then the price-type label and the
        /// totals, all at the m_CurrPrice already set by the first handler.
        /// </summary>
        private void OnPriceChanged(object sender, EventArgs e)
        {
            foreach (ListView list in new ListView[] { this.m_ItemsView, this.m_OrderView })
                foreach (ListViewItem item in list.Items)
                    item.SubItems[3].Text = ((IPart)item.Tag).get_PriceStr(this.m_CurrPrice);
            this.m_PriceType.Text = ((PriceData)this.m_Prices.SelectedItem).Description;
            this.UpdateTotal();
        }

        private void AddToQuoteBtn_Click(object sender, EventArgs e)
        {
            this.m_isOk = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Search is enabled only while the text is not empty and at least one of the two search-by
        /// boxes is checked.
        /// </summary>
        private void OnSearchTxt_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_SearchForField.Text.Equals("") && (this.m_ByDesc.CheckState != CheckState.Unchecked || this.m_ByPartNo.CheckState != CheckState.Unchecked))
            {
                this.m_buttons[2].Enabled = true;
            }
            else
            {
                this.m_buttons[2].Enabled = false;
            }
        }

        /// <summary>
        /// Turning on description search forces Partial and disables All. Turning it off enables
        /// All again but leaves Partial selected. Search then stays enabled only when part-number
        /// search is on and there is text.
        /// </summary>
        private void OnCbDescription_Click(object sender, EventArgs e)
        {
            if (this.m_ByDesc.CheckState == CheckState.Checked)
            {
                this.m_All.Enabled = false;
                this.m_Partial.Checked = true;
                if (!this.m_SearchForField.Text.Equals(""))
                {
                    this.m_buttons[2].Enabled = true;
                }
            }
            else if (this.m_ByPartNo.CheckState == CheckState.Checked && !this.m_SearchForField.Text.Equals(""))
            {
                this.m_All.Enabled = true;
                this.m_buttons[2].Enabled = true;
            }
            else
            {
                this.m_All.Enabled = true;
                this.m_buttons[2].Enabled = false;
            }
        }

        private void OnCbPartNo_Click(object sender, EventArgs e)
        {
            if (!this.m_SearchForField.Text.Equals("") && (this.m_ByPartNo.CheckState == CheckState.Checked || this.m_ByDesc.CheckState == CheckState.Checked))
            {
                this.m_buttons[2].Enabled = true;
            }
            else
            {
                this.m_buttons[2].Enabled = false;
            }
        }

        private void OnSearch_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        /// <summary>
        /// Adds only while the items list has focus, then puts focus back on the list either way so
        /// its selection is ready for the next click.
        /// </summary>
        private void OnAddToOrder_Click(object sender, EventArgs e)
        {
            if (this.m_ItemsView.Focused)
            {
                this.AddItemToOrder();
            }
            this.m_ItemsView.Focus();
        }

        private void OnOrderFocus(object sender, EventArgs e)
        {
            this.m_ItemsView.Focus();
        }

        private void OnRemoveFromOrder_Click(object sender, EventArgs e)
        {
            this.RemoveItemFromOrder();
        }

        private void OnItem_DoubleClick(object sender, EventArgs e)
        {
            this.AddItemToOrder();
        }

        private void OnOrder_DoubleClick(object sender, EventArgs e)
        {
            this.RemoveItemFromOrder();
        }

        private void OnPriceType_SelectIndexChanged(object sender, EventArgs e)
        {
            PriceData priceData = (PriceData)this.m_Prices.SelectedItem;
            this.m_CurrPrice = priceData.Type;
        }

        /// <summary>
        /// Enter in the search box searches only while the Search button is enabled, so the key
        /// follows the same rules as the button.
        /// </summary>
        private void OnSearchTextEnter_KeyPress(object sender, KeyPressEventArgs ex)
        {
            if (ex.KeyChar == '\r' && this.m_buttons[2].Enabled)
            {
                this.Search();
            }
        }

        private void OnCancelBtn_Click(object sender, EventArgs e)
        {
            // m_isOk is left as it was, which is false after construction or CleanUp.
            this.DialogResult = DialogResult.Cancel;
        }

        static FindAPartW()
        {
            FindAPartW.m_pInstance = null;
        }
    }
}
