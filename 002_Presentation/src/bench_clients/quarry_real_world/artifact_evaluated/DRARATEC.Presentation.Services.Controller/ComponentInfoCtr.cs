/*
 * Relays event 52 unchanged. Initialize registers On_UpdateComponentInfo for that id, and the
 * handler forwards the same sender and arguments under 52 again, so nothing is relayed until
 * Initialize has run.
 */
namespace DRARATEC.Presentation.Services.Controller
{
    internal class ComponentInfoCtr : DRARATEC.Presentation.Services.MVCFramework.AbstractController
    {
        private DRARATEC.Presentation.Services.Model.CatalogModel m_CatalogModel;

        public override void Destroy()
        {
            base.Destroy();
        }

        public void Initialize()
        {
            RegisterHandler(52, new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_UpdateComponentInfo));
        }

        public void On_UpdateComponentInfo(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
        {
            Forward(52, sender, args);
        }
    }
}
