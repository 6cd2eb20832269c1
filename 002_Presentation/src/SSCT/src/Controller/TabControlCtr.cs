/*
 * Relays tab navigation and section show/hide events, and carries a settable name. Initialize
 * registers four handlers. The next and previous page handlers stamp the args as EVENT_INCOMING
 * before forwarding, while hide and show forward args unchanged; each uses the id it was
 * registered for.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class TabControlCtr : AbstractController
    {
        /// <summary>
        /// Null until SetName is called; GetName returns it as stored.
        /// </summary>
        protected string m_sName;

        #region Functions for Initialize/Destroy
        
        public override void Destroy()
        {
            base.Destroy();
        }


        public void Initialize()
        {
            RegisterHandler(MenuCmdEvents.NEXT_PAGE_EVENT, new EventProcessor(On_MoveNextPage));
            RegisterHandler(MenuCmdEvents.PREVIOUS_PAGE_EVENT, new EventProcessor(On_MoveBackPage));
            RegisterHandler(MenuCmdEvents.HIDE_SECTION_EVENT, new EventProcessor(On_HideTab));
            RegisterHandler(MenuCmdEvents.SHOW_SECTION_EVENT, new EventProcessor(On_ShowTab));

        }

        public string GetName()
        {
            return m_sName;
        }
        public void SetName(string sName)
        {
            m_sName = sName;
        }

        /// <summary>
        /// Marks the shared args object itself as incoming, so the caller sees the changed event
        /// type after the call.
        /// </summary>
        public void On_MoveNextPage(IMVCComponent sender, MVCArgs args)
        {
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            Forward(MenuCmdEvents.NEXT_PAGE_EVENT, sender, args );
        }

        public void On_MoveBackPage(IMVCComponent sender, MVCArgs args)
        {
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            Forward(MenuCmdEvents.PREVIOUS_PAGE_EVENT, sender, args );
        }

        public void On_HideTab(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.HIDE_SECTION_EVENT, sender, args );
        }
        public void On_ShowTab(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.SHOW_SECTION_EVENT, sender, args );
        }
        
        #endregion
    }
}
