/*
 * Relays the catalog menu events. Initialize pairs each MenuCmdEvents id with one handler, and
 * every handler calls Forward with that same id and the unchanged sender and args. Selection and
 * request events come from CatalogW's combo boxes and buttons. The five list events
 * (GET_BRAND_LIST, GET_FAMILY_LIST, GET_MODEL_LIST, GET_OFFERING_LIST,
 * UPDATE_PRICE_TYPE_LIST_EVENT) use the same ids that CatalogW.RegisterEvents listens on.
 */
using System.Windows.Forms;

using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Model;

namespace DRARATEC.Presentation.Services.Controller
{
    class CatalogCtr : AbstractController
    {
        CatalogModel m_CatalogModel;

        #region Methods
        public override void Destroy()
        {
            base.Destroy();
        }

        /// <summary>
        /// Nothing is forwarded until this has run. Adding an event means adding a registration
        /// here and a matching forwarding method below.
        /// </summary>
        public void Initialize()
        {
            RegisterHandler(MenuCmdEvents.GET_PRICE_TYPE_EVENT, new EventProcessor(On_GetPriceType));
            RegisterHandler(MenuCmdEvents.SET_PRICE_TYPE_EVENT, new EventProcessor(On_SetPriceType));
            RegisterHandler(MenuCmdEvents.SET_BRAND, new EventProcessor(On_SetBrand));
            RegisterHandler(MenuCmdEvents.GET_BRAND, new EventProcessor(On_GetBrand));
            RegisterHandler(MenuCmdEvents.GET_FAMILY_BY_BRAND, new EventProcessor(On_GetFamilyListByBrand));
            RegisterHandler(MenuCmdEvents.SET_FAMILY, new EventProcessor(On_SetFamily));
            RegisterHandler(MenuCmdEvents.GET_MODEL_BY_FAMILY, new EventProcessor(On_GetModelListByFamily));
            RegisterHandler(MenuCmdEvents.SET_OFFERING, new EventProcessor(On_SetOffering));
            RegisterHandler(MenuCmdEvents.SET_MODEL, new EventProcessor(On_SetModel));
            RegisterHandler(MenuCmdEvents.GET_MODEL_BY_OFFERING, new EventProcessor(On_GetModelListByOffering));
            //============================================================
            // Notify the CatalogW to display the model specification.
            //============================================================
            RegisterHandler(MenuCmdEvents.VIEW_MODEL_SPEC, new EventProcessor(On_ViewModelSpec));

            // Updates to widget
            RegisterHandler(MenuCmdEvents.GET_BRAND_LIST, new EventProcessor(On_updateBrandList));
            RegisterHandler(MenuCmdEvents.GET_FAMILY_LIST, new EventProcessor(On_updateFamilyList));
            RegisterHandler(MenuCmdEvents.GET_MODEL_LIST, new EventProcessor(On_updateModelList));
            RegisterHandler(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, new EventProcessor(On_updatePriceTypeList));
            RegisterHandler(MenuCmdEvents.GET_OFFERING_LIST, new EventProcessor(On_updateOfferingList));
        }

        /// <summary>
        /// notify M about price type selection change
        /// </summary>
        public void On_SetPriceType(IMVCComponent sender, MVCArgs args)
        {
            // CatalogW sends the price combo's SelectedValue here, tagged PRICE_DATA.
            Forward(MenuCmdEvents.SET_PRICE_TYPE_EVENT, sender, args);
        }

        public void On_SetBrand(IMVCComponent sender, MVCArgs args)
        {
            // CatalogW sends the whole selected CatalogData here with no data type set, so a
            // receiver cannot tell the payload by GetDataType.
            Forward(MenuCmdEvents.SET_BRAND, sender, args);
        }

        public void On_GetBrand(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_BRAND, sender, args);
        }

        public void On_GetFamilyListByBrand(IMVCComponent sender, MVCArgs args)
        {
            // The payload is the selected brand's ID string, tagged PROPERTY_STRING.
            Forward(MenuCmdEvents.GET_FAMILY_BY_BRAND, sender, args);
        }

        public void On_SetFamily(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_FAMILY, sender, args);
        }

        public void On_GetModelListByFamily(IMVCComponent sender, MVCArgs args)
        {
            // The payload is the family's Description rather than its ID, tagged PROPERTY_STRING.
            Forward(MenuCmdEvents.GET_MODEL_BY_FAMILY, sender, args);
        }

        public void On_SetModel(IMVCComponent sender, MVCArgs args)
        {
            // CatalogW sends the selected CatalogData object here, tagged PROPERTY_INT.
            Forward(MenuCmdEvents.SET_MODEL, sender, args);
        }

        public void On_SetOffering(IMVCComponent sender, MVCArgs args)
        {
            // CatalogW fires this event and then GET_MODEL_BY_OFFERING, back to back with the same
            // args object. Both handlers therefore see the offering combo's SelectedValue.
            Forward(MenuCmdEvents.SET_OFFERING, sender, args);
        }

        public void On_GetModelListByOffering(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_MODEL_BY_OFFERING, sender, args);
        }

        public void On_ViewModelSpec(IMVCComponent sender, MVCArgs args)
        {
            // The payload is the model combo's SelectedValue, tagged PROPERTY_INT.
            Forward(MenuCmdEvents.VIEW_MODEL_SPEC, sender, args);
        }

        public void On_GetPriceType(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_PRICE_TYPE_EVENT, sender, args);
        }

        public void On_updateBrandList(IMVCComponent source, MVCArgs args)
        {
            // The list updates carry an ArrayList. CatalogW drops them unless they are tagged
            // DATA_COLLECTION, or PRICE_DATA for the price-type list.
            Forward(MenuCmdEvents.GET_BRAND_LIST, source, args);
        }

        public void On_updateFamilyList(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_FAMILY_LIST, source, args);
        }

        public void On_updateModelList(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_MODEL_LIST, source, args);
        }

        public void On_updatePriceTypeList(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, source, args);
        }

        public void On_updateOfferingList(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_OFFERING_LIST, source, args);
        }
        #endregion
    }
}
