/*
 * Catalog selection panel. It holds combo boxes for price type, brand, family, offering and model,
 * plus Find A Part and Model Specification buttons, all placed on a grid. A selection change fires
 * outgoing MVC events: the selection itself first, then a request for the list that depends on it.
 * List events coming back through CatalogCtr fill the matching combo through DataSource. A
 * price-type change also calls Module.buc on Utility's shared document, with a flag that is false
 * only on the first change.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Controller;

namespace DRARATEC.Presentation.Services.Widget
{
    partial class CatalogW : PanelW
    {
        #region Fields

        /// <summary>
        /// False until the first price-type change reaches Module.buc; from then on every call
        /// passes true.
        /// </summary>
        private bool m_bUpdatePrices;

        private System.Windows.Forms.ComboBox m_pBrandComboBox;
        private System.Windows.Forms.ComboBox m_pFamilyComboBox;
        private System.Windows.Forms.ComboBox m_pModelComboBox;
        private System.Windows.Forms.ComboBox m_pOfferingComboBox;
        private System.Windows.Forms.ComboBox m_pPriceTypeComboBox;

        private System.Windows.Forms.Label m_pPriceTypeLabel;
        private System.Windows.Forms.Label m_pBrandLabel;
        private System.Windows.Forms.Label m_pFamilyLabel;
        private System.Windows.Forms.Label m_pModelPNLabel;
        private System.Windows.Forms.Label m_pModelPriceLabel;
        private System.Windows.Forms.Label m_pOfferingLabel;

        private System.Windows.Forms.Button[] m_buttons;
        /// <summary>
        /// The button loops scan exactly this many entries, and CreateButtons sizes the array from
        /// it, so both stay in step.
        /// </summary>
        private const int BUTTONS_QTY = 2;
        #endregion

        #region methods
        public void SetTitle(string title)
        {
        }

        /// <summary>
        /// Matches by Name with string.CompareTo, a culture-sensitive comparison. A name that
        /// matches no button changes nothing. Every button is checked, so duplicate names would all
        /// change.
        /// </summary>
        public void EnableButton(string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                if (m_buttons[i].Name.CompareTo(button) == 0)
                {
                    m_buttons[i].Enabled = true;
                }
            }
        }

        public void DisableButton(string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                if (m_buttons[i].Name.CompareTo(button) == 0)
                {
                    m_buttons[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Uses the same Name lookup as EnableButton.
        /// </summary>
        public void HideButton(string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                if (m_buttons[i].Name.CompareTo(button) == 0)
                {
                    m_buttons[i].Visible = false;
                }
            }
        }

        public void UnHideButton(string button)
        {
            for (int i = 0; i < BUTTONS_QTY; i++)
            {
                if (m_buttons[i].Name.CompareTo(button) == 0)
                {
                    m_buttons[i].Visible = true;
                }
            }
        }
        // The list opens on the quote's price type.
        private unsafe void SetPriceTypeList(ArrayList prices)
        {
            // The selection is set after DataSource because assigning DataSource replaces the
            // items. The list opens on the document's m_priceType.
            m_pPriceTypeComboBox.DataSource = prices;
            m_pPriceTypeComboBox.SelectedValue = Utility.GetDoc()->GetObject().m_priceType;
        }

        private void SetModelList(ArrayList data)
        {
            // The selection handlers cast SelectedItem to CatalogData, so these lists must hold
            // CatalogData items.
            m_pModelComboBox.DataSource = data;
        }

        private void SetBrandList(ArrayList data)
        {
            m_pBrandComboBox.DataSource = data;
        }

        private void SetFamilyList(ArrayList data)
        {
            m_pFamilyComboBox.DataSource = data;
        }

        private void SetOfferingList(ArrayList data)
        {
            m_pOfferingComboBox.DataSource = data;
        }

        private void Initialize()
        {
            // The grid must exist before CreateLabels calls PlaceItem.
            DefineGrid(5, 11);
            CreateButtons();
            CreateLabels();
            CreateComboBoxes();
            // Reset after the controls are built, so the first price-type change is sent to
            // Module.buc with false.
            m_bUpdatePrices = false;
        }

        /// <summary>
        /// The five ids are the list events that CatalogCtr forwards. Each handler ignores payloads
        /// with an unexpected data type.
        /// </summary>
        private void RegisterEvents()
        {
            // Updates to widget.
            RegisterHandler(MenuCmdEvents.GET_BRAND_LIST, new EventProcessor(On_updateBrandList));
            RegisterHandler(MenuCmdEvents.GET_FAMILY_LIST, new EventProcessor(On_updateFamilyList));
            RegisterHandler(MenuCmdEvents.GET_MODEL_LIST, new EventProcessor(On_updateModelList));
            RegisterHandler(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, new EventProcessor(On_updatePriceTypeList));
            RegisterHandler(MenuCmdEvents.GET_OFFERING_LIST, new EventProcessor(On_updateOfferingList));
        }

        private void CreateButtons()
        {
            m_buttons = new System.Windows.Forms.Button[BUTTONS_QTY];

            // Setting up Find A Part button properties
            m_buttons[0] = new System.Windows.Forms.Button();
            m_buttons[0].Text = "Find A Part";
            m_buttons[0].Name = ButtonTypes.FIND_PART_BUTTON;
            m_buttons[0].Click += new System.EventHandler(FindAPartButtonClick);
            // Both buttons start hidden, so UnHideButton must be called before the user can see
            // either one.
            m_buttons[0].Visible = false;

            // Setting up the Model Specification button properties
            m_buttons[1] = new System.Windows.Forms.Button();
            m_buttons[1].Text = "Model Specification";
            m_buttons[1].Name = ButtonTypes.SPECS_BUTTON;
            // This click handler sends the model combo's SelectedValue.
            m_buttons[1].Click += new System.EventHandler(ModelSpecButtonClick);
            m_buttons[1].Visible = false;
        }

        private void CreateLabels()
        {

            // Price schedule
            m_pPriceTypeLabel = new System.Windows.Forms.Label();
            m_pPriceTypeLabel.Text = "PriceType:";
            m_pPriceTypeLabel.TextAlign = ContentAlignment.BottomLeft;
            // Every label uses the same bold 8.25-point Arial.
            m_pPriceTypeLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pPriceTypeLabel, 1, 1);

            m_pBrandLabel = new System.Windows.Forms.Label();
            m_pBrandLabel.Text = "Brand:";
            m_pBrandLabel.TextAlign = ContentAlignment.BottomLeft;
            m_pBrandLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pBrandLabel, 3, 1);


            m_pFamilyLabel = new System.Windows.Forms.Label();
            m_pFamilyLabel.Text = "Family:";
            m_pFamilyLabel.TextAlign = ContentAlignment.BottomLeft;
            m_pFamilyLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pFamilyLabel, 5, 1);

            m_pOfferingLabel = new System.Windows.Forms.Label();
            m_pOfferingLabel.Text = "Offering:";
            m_pOfferingLabel.TextAlign = ContentAlignment.BottomLeft;
            m_pOfferingLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pOfferingLabel, 7, 1);
            // The offering label starts hidden.
            m_pOfferingLabel.Visible = false;

            m_pModelPNLabel = new System.Windows.Forms.Label();
            m_pModelPNLabel.Text = "Model:";
            m_pModelPNLabel.TextAlign = ContentAlignment.BottomLeft;
            m_pModelPNLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pModelPNLabel, 10, 2);

            m_pModelPriceLabel = new System.Windows.Forms.Label();
            m_pModelPriceLabel.Text = "List Price(All Prices Exclude Tax)";
            m_pModelPriceLabel.TextAlign = ContentAlignment.BottomRight;
            m_pModelPriceLabel.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            PlaceItem(m_pModelPriceLabel, 10, 4, 2, 1, true);
        }

        private void On_updateBrandList(IMVCComponent source, MVCArgs args)
        {
            // The data-type test guards the ArrayList cast. Payloads with any other tag are
            // dropped with no error.
            if (args.GetDataType() == DataType.DATA_COLLECTION)
            {
                ArrayList data = (ArrayList)args.GetData();
                SetBrandList(data);
            }
        }

        private void On_updateFamilyList(IMVCComponent source, MVCArgs args)
        {
            if (args.GetDataType() == DataType.DATA_COLLECTION)
            {
                ArrayList data = (ArrayList)args.GetData();
                SetFamilyList(data);
            }
        }

        private void On_updateModelList(IMVCComponent source, MVCArgs args)
        {
            if (args.GetDataType() == DataType.DATA_COLLECTION)
            {
                ArrayList data = (ArrayList)args.GetData();
                SetModelList(data);
            }
        }

        private void On_updatePriceTypeList(IMVCComponent source, MVCArgs args)
        {
            // The price list is tagged PRICE_DATA, unlike the other four lists, which use
            // DATA_COLLECTION.
            if (args.GetDataType() == DataType.PRICE_DATA)
            {
                ArrayList data = (ArrayList)args.GetData();
                SetPriceTypeList(data);
            }
        }

        private void On_updateOfferingList(IMVCComponent source, MVCArgs args)
        {
            if (args.GetDataType() == DataType.DATA_COLLECTION)
            {
                ArrayList data = (ArrayList)args.GetData();
                SetOfferingList(data);
            }
        }
        #endregion

        #region Handlers
        private void FindAPartButtonClick(object sender, System.EventArgs e)
        {
            MVCArgs args = new MVCArgs();
            // This event carries no data; only the event id matters.
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            this.FireEvent(MenuCmdEvents.FIND_A_PART, this, args);
        }

        private void ModelSpecButtonClick(object sender, System.EventArgs e)
        {
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            args.SetDataType(DataType.PROPERTY_INT);
            // SelectedValue is null when the combo has no selection.
            args.SetData(m_pModelComboBox.SelectedValue);
            this.FireEvent(MenuCmdEvents.VIEW_MODEL_SPEC, this, args);
        }

        private void BrandComboBoxChanged(object sender, System.EventArgs e)
        {
            // Needs a selected item, and the brand list's items must be CatalogData for this cast.
            CatalogData oData = (CatalogData)this.m_pBrandComboBox.SelectedItem;
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            args.SetData(oData);
            // SET_BRAND carries the whole CatalogData with no data type set. The family request
            // that follows carries only its ID.
            this.FireEvent(MenuCmdEvents.SET_BRAND, this, args);

            MVCArgs argsTest = new MVCArgs();
            argsTest.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            argsTest.SetDataType(DataType.PROPERTY_STRING);
            argsTest.SetData(oData.ID);
            this.FireEvent(MenuCmdEvents.GET_FAMILY_BY_BRAND, this, argsTest);

        }

        private void FamilyComboBoxChanged(object sender, System.EventArgs e)
        {
            CatalogData oData = (CatalogData)this.m_pFamilyComboBox.SelectedItem;
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            args.SetData(oData);
            this.FireEvent(MenuCmdEvents.SET_FAMILY, this, args);

            MVCArgs argsTest = new MVCArgs();
            argsTest.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            argsTest.SetDataType(DataType.PROPERTY_STRING);
            // The model lookup is keyed by the family's Description, not its ID.
            argsTest.SetData(oData.Description);
            this.FireEvent(MenuCmdEvents.GET_MODEL_BY_FAMILY, this, argsTest);
        }

        private void ModelComboBoxChanged(object sender, System.EventArgs e)
        {
            CatalogData oData = (CatalogData)this.m_pModelComboBox.SelectedItem;
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            // The payload is the selected CatalogData object, even though the tag says
            // PROPERTY_INT.
            args.SetDataType(DataType.PROPERTY_INT);
            args.SetData(oData);
            this.FireEvent(MenuCmdEvents.SET_MODEL, this, args);
        }

        private void OfferingComboBoxChanged(object sender, System.EventArgs e)
        {
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            args.SetDataType(DataType.PROPERTY_INT);
            args.SetData(this.m_pOfferingComboBox.SelectedValue);
            this.FireEvent(MenuCmdEvents.SET_OFFERING, this, args);
            // Both events share one args object, so any change a receiver of SET_OFFERING makes to
            // it is seen by GET_MODEL_BY_OFFERING.
            this.FireEvent(MenuCmdEvents.GET_MODEL_BY_OFFERING, this, args);
        }

        private unsafe void PriceTypeComboBoxChanged(object sender, System.EventArgs e)
        {
            MVCArgs args = new MVCArgs();
            args.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            args.SetDataType(DataType.PRICE_DATA);
            args.SetData(m_pPriceTypeComboBox.SelectedValue);
            this.FireEvent(MenuCmdEvents.SET_PRICE_TYPE_EVENT, this, args);

            // Convert.ToInt32 turns the selected value into an int, so 2 or "2" both give 2, and a
            // null selection gives 0. The flag passed is the value before the update below.
            Module.buc(Utility.GetDoc(), Convert.ToInt32(args.GetData()), m_bUpdatePrices);

            // The flag flips once, so only the very first change passes false.
            if (!m_bUpdatePrices)
            {
                m_bUpdatePrices = true;
            }
        }
        #endregion
    }
}
