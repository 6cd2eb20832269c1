/*
 * Controller for a configuration-select wizard, built on the shared controller base. Initialize
 * sets the native component pointer to null and registers handlers for four menu command events,
 * so ProcessEvent can route them here; unhandled events still go to the parent. Destroy releases
 * the native configuration and its document handle, then runs the base teardown of child
 * controllers.
 */
using DRARATEC.Services.Database;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Domain.Component;

// Note - Configuration Select Wizard Controller.
//
namespace DRARATEC.Presentation.Services.Controller
{
	internal class BannerData
	{
		public string ComponentDescription;
		public string PriceFileDate;
		public System.Drawing.Bitmap BannerBitmap;
	}
	internal partial class ConfigSelectCtr : DRARATEC.Presentation.Services.MVCFramework.AbstractController
	{
		// Data Member
		private DRARATEC.Presentation.Services.Model.CatalogModel m_CatalogModel;
		private unsafe IComponent* m_configComponent;		
		/// <summary>
		/// Static, so one value is shared by every instance and read or written through SetNommUse
		/// and GetNommUse.
		/// </summary>
		private static uint m_uNommUse = 0;		// nOMM Use

		public override unsafe void Destroy()
		{
			// Native release runs only when a component pointer is set; the base teardown always
			// runs afterwards.
			if (m_configComponent != null) 
			{
				Module.DestroyConfiguration(GetDoc(),
					m_configComponent);
				Module.ReleaseHandle(Module.GetDocumentHandle(
					GetDoc()));
			}
			base.Destroy();
		}

		/// <summary>
		/// Hides the base Initialize rather than overriding it, so the base constructor does not
		/// run it and these handlers are registered only once a caller invokes it.
		/// </summary>
		public unsafe void Initialize()
		{
			// Data Initialization			
			
			m_configComponent = (IComponent*) 0;			
			RegisterHandler((int) MenuCmdEvents.GET_MAIN_BANNER,
				new EventProcessor(this.On_GetMainBanner));
			RegisterHandler((int) MenuCmdEvents.CANCEL_EVENT,
				new EventProcessor(this.On_Cancel));
			RegisterHandler((int)MenuCmdEvents.CONFIGURE_COMPONENT_EVENT,
				new EventProcessor(this.On_ConfigureSelectedModel));
			RegisterHandler((int) MenuCmdEvents.RESTART_CONFIGURATOR,
				new EventProcessor(this.On_RestartWizard));
		}

		public BannerData GetBanner()
		{
			return null;
		}


		public void On_GetMainBanner(IMVCComponent sender, MVCArgs args)
		{
		}
		public void On_Cancel(IMVCComponent sender, MVCArgs args)
		{
			// Destroy Yourself.
			Destroy();
		}
		public void On_RestartWizard(IMVCComponent sender, MVCArgs args)
		{
			LaunchWizard();
		}
		// SetNommUse
		//
		// Purpose: Set NUM when user uses this component.
		//
		// Parameters:
		//         [in] uNommUse - Output of ssGenNomm
		public static void SetNommUse(uint uNommUse)
		{
			m_uNommUse = uNommUse;
		}
		// GetNommUse
		//
		// Purpose: Get NUM when user uses this component.
		//
		// Return:
		//         Output of ssGenNomm
		public static uint GetNommUse()
		{
			return m_uNommUse;
		}
	};
}
