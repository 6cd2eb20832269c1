using System;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Views.NetDialogs
{
    internal partial class FindAPartW : Form
    {
        public static FindAPartW m_pInstance;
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
        private PartCollection m_SelectedParts;
        private double m_dTotalOrder;
        private bool m_Found;
        private bool m_isOk;

        public FindAPartW()
        {
            this.m_Found = false;
            this.m_isOk = false;
            this.Initialize();
        }

        public void SetProgress(int nProgress)
        {
            this.m_Searching.Value = nProgress;
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        public void CleanUp()
        {
            this.m_ItemsView.Items.Clear();
            this.m_OrderView.Items.Clear();
            this.m_TotalQty.Text = "$0.00";
            this.m_dTotalOrder = 0.0;
        }

        public static FindAPartW GetInstance()
        {
            if (FindAPartW.m_pInstance == null)
            {
                FindAPartW.m_pInstance = new FindAPartW();
            }
            return FindAPartW.m_pInstance;
        }

        private void AddToQuoteBtn_Click(object sender, EventArgs e)
        {
            this.m_isOk = true;
            this.Hide();
        }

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

        private void OnSearchTextEnter_KeyPress(object sender, KeyPressEventArgs ex)
        {
            if (ex.KeyChar == '\r' && this.m_buttons[2].Enabled)
            {
                this.Search();
            }
        }

        private void OnCancelBtn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        static FindAPartW()
        {
            FindAPartW.m_pInstance = null;
        }
    }
}
