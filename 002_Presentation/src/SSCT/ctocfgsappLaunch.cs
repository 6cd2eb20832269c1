using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    partial class CTOConfigSelectorCtr
    {
        public unsafe void LaunchWizardCTO(IComponent* pComponent)
        {
            Initialize();
            m_ConfigComponent = pComponent;
            On_ConfigureSelectedModel(this, new MVCArgs());
        }

        public unsafe void On_ConfigureSelectedModel(IMVCComponent sender, MVCArgs args)
        {
            ContainerCtr containerCtr = new ContainerCtr();
            AddChild("Container", containerCtr);
            containerCtr.Configure(m_ConfigComponent, true);
            m_ConfigComponent = null;
            RemoveChild("Container");
        }

        public unsafe IDocument* GetDoc()
        {
            return Utility.GetDoc();
        }
    }
}
