using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
 	/// <summary>
	/// Controls a section of the interface visualization. This controller
    /// will know the type of the section of the view the widget is going to
    /// handle.
	/// </summary>
	internal unsafe class SectionCtr : AbstractController
	{
        #region Private Fields

        private SectionType m_sectionType;

        #endregion

        #region Public Methods
        public override void Destroy()
        {
            base.Destroy();
        }

        public void Initialize()
        {
            RegisterHandler( MenuCmdEvents.VALIDATE_SECTION_EVENT, new EventProcessor(this.On_ValidateSection));

            RegisterHandler( MenuCmdEvents.UPDATE_SECTION_EVENT, new EventProcessor(this.On_UpdateSection));
        }

        public void SetSectionType(SectionType sectionType)
        {
            m_sectionType = sectionType;
        }

        public SectionType GetSectionType()
        {
            return m_sectionType;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the validate section event. It sets the SectionType on 
        /// thevalidate data structure.
        /// </summary>
        /// <param name="sender">
        /// Component that this controller went to contact.
        /// </param>
        /// <param name="args">
        /// The validate data structure being passed.
        /// </param>
        public void On_ValidateSection( IMVCComponent sender, MVCArgs args)
        {
            if( args.GetDataType() == DataType.VALIDATE_DATA)
            {
                ((ValidateData) args.GetData()).SetSectionType( m_sectionType);

                Forward( MenuCmdEvents.VALIDATE_SECTION_EVENT, sender, args);
            }
        }

        /// <summary>
        /// Handles the update section event. It sets the SectionType on 
        /// the argument structure.
        /// </summary>
        /// <param name="sender">
        /// Component that this controller went to contact.
        /// </param>
        /// <param name="args">
        /// The argument structure being passed.
        /// </param>
        public void On_UpdateSection(IMVCComponent sender, MVCArgs args)
        {
            args.SetDataType(DataType.SECTION_TYPE);
            args.SetData( m_sectionType);

            Forward( MenuCmdEvents.UPDATE_SECTION_EVENT, sender, args);
        }

        #endregion
    }
}
