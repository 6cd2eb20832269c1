using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
 	/// <summary>
	/// Controls a section of the interface visualization. This controller
    /// will only get data which section type is the one for the section
    /// this controller is responsible for.
	/// </summary>
	internal unsafe class InstalledInfoCtr : AbstractController
	{
        #region Private Fields

        private SectionType m_sectionType;

        #endregion

        #region Public Methods

        public override void Destroy()
        {
            base.Destroy();
        }

        public void SetSectionType(SectionType sectionType)
        {
            m_sectionType = sectionType;
        }

        public void Initialize()
        {
            RegisterHandler( MenuCmdEvents.UPDATE_INSTALLED_INFO_EVENT, new EventProcessor(this.On_UpdateInstalledInfo));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the update installed information event. It checks that the
        /// SectionType of the SectionData object being passed is the one for
        /// the section this controller is responsible for.
        /// </summary>
        /// <param name="sender">
        /// Component that this controller went to contact.
        /// </param>
        /// <param name="args">
        /// The argument structure being passed.
        /// </param>
        public void On_UpdateInstalledInfo(IMVCComponent sender, MVCArgs args)
        {
            if( args.GetDataType() == DataType.SECTION_DATA_INSTALLED_INFO)
            {
                SectionData sectionData = (SectionData) args.GetData();

                if( sectionData != null  && sectionData.GetSectionType() == m_sectionType)
                {
                    Forward( MenuCmdEvents.UPDATE_INSTALLED_INFO_EVENT, sender, args);
                }
            }
        }

        #endregion
    }
}
