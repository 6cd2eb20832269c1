/*
 * Controller that holds a ConfigModel and a price type, and reacts to menu commands that cancel or
 * restart a configuration. Initialize must run first: it clears the model, sets list price and
 * registers the cancel and restart handlers. Cancel removes the components added to the model and
 * then passes the cancel event up to the parent controller. Destroy tears the model down before
 * the base controller.
 */
using System;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Services.Database;

using System.Windows.Forms;
namespace DRARATEC.Presentation.Services.Controller
{
	partial class ContainerCtr : AbstractController
	{	
		public override void Destroy()
		{
			if (m_pConfigModel != null)
			{
				m_pConfigModel.Destroy();
			}
			base.Destroy();
		}

		public void Initialize()
		{
			m_pConfigModel = null;
			m_priceType = (int)DRARATEC.Infrastructure.Enumeration.PriceType.LIST_PRICE;

			RegisterHandler( (int)MenuCmdEvents.CANCEL_EVENT ,new EventProcessor(On_Cancel));
			RegisterHandler( (int)MenuCmdEvents.RESTART_CONFIGURATOR ,new EventProcessor(On_RestartWizard));
			RegisterHandler( (int)MenuCmdEvents.COPY_RESTART_CONFIGURATOR ,new EventProcessor(On_RestartCopyWizard));
		}

		public unsafe void Configure(DRARATEC.Domain.Component.IComponent* pComponent)
		{
			// Passes true as the second argument of the two-argument overload.
			Configure(pComponent, true);

		}
		public void SetPriceType(int priceType)
		{
			m_priceType = priceType;
		}


		public void Cancel()
		{
			if (m_pConfigModel != null)
			{
				m_pConfigModel.DeleteAllAddedComponents();
			}
			DelegateToParent((int)MenuCmdEvents.CANCEL_EVENT, this, new MVCArgs());
		}

		public void Exit()
		{
		}

		public void On_Cancel(IMVCComponent sender, MVCArgs args)
		{
			Cancel();
		}


		/// <summary>
		/// Requires m_pConfigModel to be set. It looks up the top-level component's document entry
		/// by ID, builds a fresh component from it and relaunches the wizard on the document frame.
		/// The rebuilt component is configured only when Launch returns 7. A missing config
		/// component or document entry does nothing.
		/// </summary>
		public unsafe void On_RestartWizard(IMVCComponent sender, MVCArgs args)
		{
			DRARATEC.Domain.Component.IComponent* pConfigComponent = m_pConfigModel.GetConfigComponent();
			if (pConfigComponent != null)
			{
				CTComponent* pComponent = DRARATEC.Presentation.Services.MVCFramework.Utility.GetDoc()->FindComponent(pConfigComponent->GetID());

				if (pComponent != null)
				{
					DRARATEC.Domain.Component.IComponent* pNewComponent = ComponentBuilder.GetInstance()->Build((CTXmlBase*)pComponent, true, 1, 0);

					if (WizardLauncher.GetInstance()->Launch(0, pNewComponent, (CVisualObject*)DRARATEC.Presentation.Services.MVCFramework.Utility.GetDoc()->GetFrame(), 0, 0) == 7)
					{
						ConfigureRestarted(pNewComponent, true);
					}
				}
			}
		}

		/// <summary>
		/// Returns false for every component; the argument is not read.
		/// </summary>
		private unsafe bool CanDisplayTopSellerTab( DRARATEC.Domain.Component.IComponent* pComponent)
		{

			Boolean showCommandCenter = false;
			return showCommandCenter;			
		}

		private DRARATEC.Presentation.Services.Model.ConfigModel m_pConfigModel;
		private int m_priceType;

	}
}
