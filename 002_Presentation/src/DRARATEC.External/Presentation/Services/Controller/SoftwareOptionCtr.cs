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
			RegisterHandler ((uint)Constants.CommandIDs.SetAddSoftwareOption, new EventProcessor (OnSetAddSoftwareOption));
			RegisterHandler ((uint)Constants.CommandIDs.UpdateSoftwareOptionSelected, new EventProcessor (OnUpdateSoftwareOptionSelected));
			RegisterHandler ((uint)Constants.CommandIDs.DisableSoftwareOption, new EventProcessor (OnDisableSolutionDeploymentOptions));
		}

		/// <summary>
		/// Event handler for SetAddSoftwareOption 
		/// </summary>
		public void OnSetAddSoftwareOption (IMVCComponent source, MVCArgs args)
		{
			Forward ((uint)Constants.CommandIDs.SetAddSoftwareOption, source, args);
		}

		/// <summary>
		/// Event handler for UpdateSoftwareOptionSelected
		/// </summary>
		public void OnUpdateSoftwareOptionSelected (IMVCComponent source, MVCArgs args)
		{
			Forward ((uint)Constants.CommandIDs.UpdateSoftwareOptionSelected, source, args);
		}

		/// <summary>
		/// Event Handler for SolutionDeploymentOptions.
		/// </summary>
		public void OnDisableSolutionDeploymentOptions(IMVCComponent source, MVCArgs args)
		{
			Forward ((uint)Constants.CommandIDs.DisableSoftwareOption, source, args);
		}

	}
}
