using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    partial class WizardCtr
    {
        public const string TAB_CONTROL = "TabControl";

        // Back and Next go to the tab control, whose controller moves its pages.
        public void On_MoveBackPage(IMVCComponent sender, MVCArgs args)
        {
            DelegateToChild(TAB_CONTROL, MenuCmdEvents.PREVIOUS_PAGE_EVENT, sender, args);
        }

        public void On_MoveNextPage(IMVCComponent sender, MVCArgs args)
        {
            DelegateToChild(TAB_CONTROL, MenuCmdEvents.NEXT_PAGE_EVENT, sender, args);
        }
    }
}
