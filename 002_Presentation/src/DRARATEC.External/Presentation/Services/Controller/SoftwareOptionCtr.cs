#region Using Directives

using DRARATEC.Presentation.Services.MVCFramework;

#endregion

namespace DRARATEC.Presentation.Services.Controller
{
	/// <summary>
	/// Summary description for SoftwareOptionCtr.
	/// </summary>
	/// <remarks>
	/// SoftwareOptionCtr Controller Class
	/// </remarks>
	internal class SoftwareOptionCtr : AbstractController
	{
		
		//initialize for controller
		public void Initialize()
		{
			
		}

		/// <summary>
		/// Clean up time of controller 
		/// </summary>
		public override void Destroy()
		{
			base.Destroy ();
		}

		/// <summary>
		/// Register event controller handler
		/// </summary>
		public void RegisterEvents()
		{
			RegisterHandler (MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, new EventProcessor (OnSetAddSoftwareOption));
			RegisterHandler (MenuCmdEvents.UPDATE_SOFTWARE_OPTION_SELECTED, new EventProcessor (OnUpdateSoftwareOptionSelected));
			RegisterHandler (MenuCmdEvents.DISABLE_SOFTWARE_OPTION, new EventProcessor (OnDisableSolutionDeploymentOptions));
		}

		/// <summary>
		/// Event handler for SetAddSoftwareOption 
		/// </summary>
		public void OnSetAddSoftwareOption (IMVCComponent source, MVCArgs args)
		{
			Forward (MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, source, args);
		}

		/// <summary>
		/// Event handler for UpdateSoftwareOptionSelected
		/// </summary>
		public void OnUpdateSoftwareOptionSelected (IMVCComponent source, MVCArgs args)
		{
			Forward (MenuCmdEvents.UPDATE_SOFTWARE_OPTION_SELECTED, source, args);
		}

		/// <summary>
		/// Event Handler for SolutionDeploymentOptions.
		/// </summary>
		public void OnDisableSolutionDeploymentOptions(IMVCComponent source, MVCArgs args)
		{
			Forward (MenuCmdEvents.DISABLE_SOFTWARE_OPTION, source, args);
		}

	}
}
