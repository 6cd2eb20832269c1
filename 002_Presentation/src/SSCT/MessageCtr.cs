/*
 * Passes message updates straight through: Initialize registers one handler for
 * MESSAGES_UPDATE_EVENT, and that handler forwards the sender and args unchanged under the same
 * id.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class MessageCtr : AbstractController
    {
        public void Initialize()
        {
            // here we select events that this object will test
            RegisterEvents();
        }

        
        public void RegisterEvents()
        {
            RegisterHandler(MenuCmdEvents.MESSAGES_UPDATE_EVENT, new EventProcessor(On_DisplayMessage));
        }

        public void On_DisplayMessage(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.MESSAGES_UPDATE_EVENT, sender, args);
        }
    }
}
