/*
 * Holds a native configuration component pointer and releases it on teardown. Initialize clears
 * the pointer and registers the cancel and configure handlers. On_Cancel tears the controller down
 * directly through Destroy.
 */
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    partial class CTOConfigSelectorCtr : AbstractController
    {
        private ConfigModel m_ConfigModel;
        private unsafe IComponent* m_ConfigComponent;
        private static uint m_uNommUse = 0;

        public override unsafe void Destroy()
        {
            // A null pointer, as Initialize leaves it, skips native cleanup. Otherwise the
            // configuration is destroyed before the document handle is released, and base teardown
            // follows in both cases.
            if (m_ConfigComponent != null)
            {
                Module.DestroyConfiguration(GetDoc(), m_ConfigComponent);
                Module.ReleaseHandle(Module.GetDocumentHandle(GetDoc()));
            }
            base.Destroy();
        }

        public unsafe void Initialize()
        {
            m_ConfigComponent = null;
            RegisterHandler(MenuCmdEvents.CANCEL_EVENT, new EventProcessor(On_Cancel));
            RegisterHandler(MenuCmdEvents.CONFIGURE_COMPONENT_EVENT, new EventProcessor(On_ConfigureSelectedModel));
        }

        public void On_Cancel(IMVCComponent sender, MVCArgs args)
        {
            Destroy();
        }
    }
}
