/*
 * Controller for the form-factor selector. It relays the three selector events under the same ids,
 * with sender and arguments unchanged, through the base Forward. Initialize must run before any of
 * them can be handled, since it registers the handlers.
 */
namespace DRARATEC.Presentation.Services.Controller
{

	using DRARATEC.Presentation.Services.MVCFramework;

	internal class CTOSelectorCtr : AbstractController
	{
		/// <summary>
		/// Event ids shared with the selector widget, which raises GET_FORMFACTOR and
		/// FORMFACTOR_SELECTED and handles UPDATE_FORMFACTOR.
		/// </summary>
		internal const int UPDATE_FORMFACTOR	= 78;
		internal const int FORMFACTOR_SELECTED	= 79;
		internal const int GET_FORMFACTOR		= 80;

		private static uint m_uNommUse = 0;
		public override void  Destroy()
		{
			base.Destroy();
		}
		public void  Initialize()
		{
			/*	Control Flow	*/
			RegisterHandler(GET_FORMFACTOR,  new EventProcessor(On_GetFormFactor));
			RegisterHandler(FORMFACTOR_SELECTED,  new EventProcessor(On_FormFactorSelected));

			/* Data Flow	*/
			RegisterHandler( UPDATE_FORMFACTOR,  new EventProcessor(On_UpdateFormFactorList));

		}

		public void On_UpdateFormFactorList(IMVCComponent sender, MVCArgs args)
		{
			Forward(UPDATE_FORMFACTOR, sender, args);
		}

		public void On_FormFactorSelected(IMVCComponent sender, MVCArgs args)
		{
			Forward(FORMFACTOR_SELECTED, sender ,args);
		}

		public void On_GetFormFactor(IMVCComponent sender, MVCArgs args)
		{
			Forward(GET_FORMFACTOR, sender ,args);
		}

	}
}
