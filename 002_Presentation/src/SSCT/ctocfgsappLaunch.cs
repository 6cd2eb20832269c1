/*
 * Runs the CTO form factor dialog for one component. A ConfigModel holding that component is wired
 * to a CTOSelectorW and a CTOSelectorCtr, and that controller is added as the child "CTOSelector".
 * The view goes into a modal ConfigSelectW that listens to this controller and is listened to by
 * it. On_ConfigureSelectedModel later passes the same component to a temporary "Container" child
 * and drops both afterwards.
 */
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.Widget;

namespace DRARATEC.Presentation.Services.Controller
{
    partial class CTOConfigSelectorCtr
    {
        // The form factor of the CTO configuration is chosen in CTOSelectorW, then Configure opens the configurator.
        public unsafe void LaunchWizardCTO(IComponent* pComponent)
        {
            Initialize();
            m_ConfigComponent = pComponent;
            m_ConfigModel = new ConfigModel();
            m_ConfigModel.SetConfigComponent(pComponent);
            CTOSelectorCtr selectorCtr = new CTOSelectorCtr();
            selectorCtr.Initialize();
            CTOSelectorW selectorW = new CTOSelectorW();
            new MVC(m_ConfigModel, selectorW, selectorCtr);
            AddChild("CTOSelector", selectorCtr);
            ConfigSelectW selectW = new ConfigSelectW();
            selectW.SetTitle("New CTO configuration: choose a form factor");
            selectW.SetContentPanel(selectorW);
            selectW.AddListener(this);
            AddListener(selectW);
            // Reset before ShowDialog, which blocks until the dialog closes.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            selectW.ShowDialog();
        }

        public unsafe void On_ConfigureSelectedModel(IMVCComponent sender, MVCArgs args)
        {
            ContainerCtr containerCtr = new ContainerCtr();
            AddChild("Container", containerCtr);
            containerCtr.Configure(m_ConfigComponent, true);
            // After Configure returns, the component and the child are let go, so the next
            // LaunchWizardCTO must set the component again.
            m_ConfigComponent = null;
            RemoveChild("Container");
        }

        public unsafe IDocument* GetDoc()
        {
            return Utility.GetDoc();
        }
    }
}
