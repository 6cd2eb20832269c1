/*
 * Passes on section-info events for one section only. Initialize registers On_UpdateSectionAddInfo
 * for event 63, and SetSectionType picks the section. The handler forwards an event under the same
 * id only when its payload is SECTION_DATA_INFO and the SectionData's type matches that section.
 */
using System.Data;
using System.Windows.Forms;

using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Presentation.Services.Model;


namespace DRARATEC.Presentation.Services.Controller
{
    class AddInfoCtr : AbstractController
    {
        private SectionType m_sectionType;

        public void Initialize()
        {
            RegisterHandler(63, new EventProcessor(On_UpdateSectionAddInfo));
        }

        public void SetSectionType(SectionType sectionType)
        {
            m_sectionType = sectionType;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public void On_UpdateSectionAddInfo(IMVCComponent sender, MVCArgs args)
        {
            // The data-type test runs first, so the cast to SectionData is made only for
            // section-info payloads; any other event is dropped without a forward.
            if ((args.GetDataType() == DataType.SECTION_DATA_INFO) && (((SectionData)args.GetData()).GetSectionType() == m_sectionType))
            {
                Forward(63, sender, args);
            }
        }
    }
}
