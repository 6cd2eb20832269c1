/*
 * Relays summary-page events. Initialize registers three handlers: one for the summary refresh,
 * one for the configuration-name update and one for the configuration-name change. Each forwards
 * the sender and args unchanged under the id it was registered for. Destroy adds nothing beyond
 * the base controller's teardown.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class SummaryCtr : AbstractController
    {
        #region Functions for Initialize/Destroy

        public void Initialize()
        {
            RegisterHandler(MenuCmdEvents.UPDATE_SUMMARY_EVENT, new EventProcessor(On_UpdateSummary));

            // The two configuration-name ids are kept apart, and each handler forwards only its
            // own id.
            RegisterHandler(MenuCmdEvents.CONFIGNAME_UPDATE_EVENT, new EventProcessor(On_UpdateConfigName));
            RegisterHandler(MenuCmdEvents.SUMMARY_CONFIGNAME_CHANGED_EVENT, new EventProcessor(On_ConfigNameChanged));
        }
        
        public void On_UpdateSummary(IMVCComponent sender, MVCArgs args )
        {
            Forward(MenuCmdEvents.UPDATE_SUMMARY_EVENT, sender, args);
        }

        public void On_UpdateConfigName(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.CONFIGNAME_UPDATE_EVENT, sender, args);
        }
        public void On_ConfigNameChanged(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SUMMARY_CONFIGNAME_CHANGED_EVENT, sender, args);
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        
        #endregion


    }
}
