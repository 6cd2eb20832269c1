/*
 * Routes wizard navigation, pricing, validation, configuration-change and exit events. Initialize
 * registers fourteen handlers, and the previous and next page events go to On_MoveBackPage and
 * On_MoveNextPage. Every handler defined here forwards under the id it was registered for. The
 * three page-display handlers first stamp the args as EVENT_INCOMING, while the pricing,
 * validation, change and exit handlers pass args through unchanged.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    partial class WizardCtr : AbstractController
    {

        #region Functions for Initialize/Destroy

        public override void Destroy()
        {
            base.Destroy();
        }


        /// <summary>
        /// CONFIG_CHANGED_EVENT is the same id that SelectorCtr.On_Configure delegates to its
        /// parent after configuring a part.
        /// </summary>
        public void Initialize()
        {
            RegisterHandler(MenuCmdEvents.PREVIOUS_PAGE_EVENT, new EventProcessor(On_MoveBackPage));
            RegisterHandler(MenuCmdEvents.NEXT_PAGE_EVENT, new EventProcessor(On_MoveNextPage));
            RegisterHandler(MenuCmdEvents.LAST_PAGE_DISPLAY_EVENT, new EventProcessor(On_LastPageDisplayed));
            RegisterHandler(MenuCmdEvents.INITIAL_PAGE_DISPLAY_EVENT, new EventProcessor(On_InitiaPageDisplayed));
            RegisterHandler(MenuCmdEvents.PAGE_DISPLAY_EVENT, new EventProcessor(On_ContentPageDisplayed));
            RegisterHandler(MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT, new EventProcessor(On_UpdateTotal));
            RegisterHandler(MenuCmdEvents.GET_PRICE_TYPE_EVENT, new EventProcessor(On_GetPriceType));
            RegisterHandler(MenuCmdEvents.SET_COMPONENT_PRICE_TYPE_EVENT, new EventProcessor(On_SetComponentPriceType));
            RegisterHandler(MenuCmdEvents.SET_PRICE_TYPE_EVENT, new EventProcessor(On_SetPriceType));
            RegisterHandler(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, new EventProcessor(On_updatePriceTypeList));
            RegisterHandler(MenuCmdEvents.UPDATE_SELECTED_PRICE_TYPE_EVENT, new EventProcessor(On_updateSelectedPriceType));
			RegisterHandler(MenuCmdEvents.VALIDATE_SECTION_EVENT, new EventProcessor(On_ValidateSection));
            RegisterHandler(MenuCmdEvents.CONFIG_CHANGED_EVENT, new EventProcessor(On_ConfigChanged));

            //need to register menu cmd to delegate the event to listening watchers
            RegisterHandler(MenuCmdEvents.EXIT_EVENT, new EventProcessor(On_Exit));

        }

        public void On_LastPageDisplayed(IMVCComponent sender, MVCArgs args)
        {
			// SetEventType changes the caller's args object itself, so whoever still holds it
			// afterwards sees EVENT_INCOMING. The cast stores the enum as its int value.
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            Forward(MenuCmdEvents.LAST_PAGE_DISPLAY_EVENT, sender, args );
        }

        public void On_InitiaPageDisplayed(IMVCComponent sender, MVCArgs args)
        {
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            Forward(MenuCmdEvents.INITIAL_PAGE_DISPLAY_EVENT, sender, args );
        }

        public void On_ContentPageDisplayed(IMVCComponent sender, MVCArgs args)
        {
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            Forward(MenuCmdEvents.PAGE_DISPLAY_EVENT, sender, args );
        }

        /// <summary>
        /// From here on, the handlers leave args untouched and forward under the registered id.
        /// </summary>
        public void On_UpdateTotal(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT, sender, args );
        }

        /// <summary>
        /// Price-type handling uses five separate ids: set, set per component, get, list update and
        /// selection update. Each handler forwards only its own id.
        /// </summary>
        public void On_SetPriceType(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_PRICE_TYPE_EVENT, sender, args );
        }

        public void On_SetComponentPriceType(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SET_COMPONENT_PRICE_TYPE_EVENT, sender, args);
        }

        public void On_GetPriceType(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.GET_PRICE_TYPE_EVENT, sender, args );
        }

        public void On_updatePriceTypeList(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, source, args );
        }

        public void On_updateSelectedPriceType(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.UPDATE_SELECTED_PRICE_TYPE_EVENT, source, args );
        }

        public void On_ValidateSection(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.VALIDATE_SECTION_EVENT, source, args );
        }

        public void On_ConfigChanged(IMVCComponent source, MVCArgs args)
        {
            Forward(MenuCmdEvents.CONFIG_CHANGED_EVENT, source, args );
        }

        /// <summary>
        /// Exit only forwards; this controller does no teardown of its own in response.
        /// </summary>
        public void On_Exit(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.EXIT_EVENT, sender, args );
        }

        #endregion

    }
}
