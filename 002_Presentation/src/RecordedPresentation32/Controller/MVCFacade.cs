/*
 * Lazily created singleton that starts configuration screens. Each wizard launch shows the wait
 * cursor and creates a new controller for the job, and ReloadComponent configures a non-null
 * component in a new ContainerCtr.
 */
using System.Windows.Forms;
using DRARATEC.Presentation.Services.Controller;
using DRARATEC.Domain.Component;


namespace DRARATEC.Presentation.Services.MVCFramework
{
	class MVCFacade
	{
		/// <summary>
		/// Created on the first GetInstance call and returned on every later one.
		/// </summary>
		static public MVCFacade m_pInstance = null;
		static public MVCFacade GetInstance()
		{
			if (m_pInstance == null)
			{
				m_pInstance = new MVCFacade();
			}
			return m_pInstance;
		}

		public void LaunchClassic()
		{
		}

		public unsafe void LaunchWizard()
		{
			Cursor.Current = Cursors.WaitCursor;
			ConfigSelectCtr t = new ConfigSelectCtr();
			t.LaunchWizard();			
		}

        public unsafe void LaunchWizardCTO(DRARATEC.Domain.Component.IComponent* pComponent)
        {
            Cursor.Current = Cursors.WaitCursor;
            CTOConfigSelectorCtr t = new CTOConfigSelectorCtr();
            t.LaunchWizardCTO(pComponent);
        }

		public unsafe void ReloadComponent(DRARATEC.Domain.Component.IComponent* pComponent)
		{
			if (pComponent != null)
			{
				ContainerCtr pContainer = new ContainerCtr();
				pContainer.Configure(pComponent);
			}
		}

	
	}

}
