/*
 * Builds the catalog's combo boxes (price type, brand, family, offering, model) as drop-down lists
 * that show Description, and asks the model for the price types and brands when the widget loads.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Widget
{
    partial class CatalogW
    {
        public CatalogW()
        {
            Initialize();
            RegisterEvents();
        }

        // Asks the catalog for its price types and brands; each list then follows the one before it.
        public override void LoadWidget()
        {
            // Each request is a fresh MVCArgs that carries only the outgoing event type; price
            // types are asked for before brands.
            MVCArgs priceArgs = new MVCArgs();
            priceArgs.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            this.FireEvent(MenuCmdEvents.GET_PRICE_TYPE_EVENT, this, priceArgs);
            MVCArgs brandArgs = new MVCArgs();
            brandArgs.SetEventType((int)MVC_EVENT.EVENT_OUTGOING);
            this.FireEvent(MenuCmdEvents.GET_BRAND, this, brandArgs);
        }

        private void CreateComboBoxes()
        {
            // Price types are selected by their Type member and the other lists by ID; 2, 4, 6, 8
            // and 11 are the row arguments given to PlaceItem.
            m_pPriceTypeComboBox = NewComboBox("Type", 2, new EventHandler(PriceTypeComboBoxChanged));
            m_pBrandComboBox = NewComboBox("ID", 4, new EventHandler(BrandComboBoxChanged));
            m_pFamilyComboBox = NewComboBox("ID", 6, new EventHandler(FamilyComboBoxChanged));
            m_pOfferingComboBox = NewComboBox("ID", 8, new EventHandler(OfferingComboBoxChanged));
            // The offering combo is built and placed like the rest but starts hidden.
            m_pOfferingComboBox.Visible = false;
            m_pModelComboBox = NewComboBox("ID", 11, new EventHandler(ModelComboBoxChanged));
        }

        private ComboBox NewComboBox(string valueMember, int row, EventHandler changed)
        {
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DisplayMember = "Description";
            comboBox.ValueMember = valueMember;
            comboBox.SelectedIndexChanged += changed;
            // Every combo gets the same PlaceItem column and size arguments; only the row differs.
            PlaceItem(comboBox, row, 1, 3, 1, true);
            return comboBox;
        }
    }
}
