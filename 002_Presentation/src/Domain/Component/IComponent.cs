// The native configuration components (IComponent, CVisualObject) and ComponentBuilder that the managed files
// reach through pointers. Each struct keeps in its first field the GCHandle of the managed object that holds its data.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using DRARATEC.Services.Database;

namespace DRARATEC.Domain.Component
{
	public unsafe struct IComponent
	{
		public IntPtr m_hObject;

		internal ComponentObject GetObject()
		{
			return (ComponentObject)GCHandle.FromIntPtr(m_hObject).Target;
		}

		public int GetID()
		{
			return GetObject().m_pTemplate->GetObject().m_nID;
		}
	}

	public unsafe struct CVisualObject
	{
		public IntPtr m_hObject;
	}

	// One component of a configuration: its catalog template, quantity, install status and installed children.
	internal unsafe class ComponentObject
	{
		public const uint INSTALL_NEW = 1;
		public const uint INSTALL_EXISTING = 2;

		public CTComponent* m_pTemplate;
		public IComponent* m_pSelf;
		public IComponent* m_pParent;
		public int m_nQuantity = 1;
		public uint m_uInstallType = INSTALL_NEW;
		public string m_sName;
		public ArrayList m_children = new ArrayList();
		public Hashtable m_settings = new Hashtable();

		public TComponentObject GetTemplate()
		{
			return m_pTemplate->GetObject();
		}

		public static IComponent* Create(CTComponent* pTemplate, int nQuantity)
		{
			ComponentObject component = new ComponentObject();
			component.m_pTemplate = pTemplate;
			component.m_nQuantity = nQuantity;
			component.m_sName = component.GetTemplate().m_sDescription;
			component.m_pSelf = (IComponent*)Module.NewObject(component);
			return component.m_pSelf;
		}

		public void AddChild(IComponent* pChild)
		{
			pChild->GetObject().m_pParent = m_pSelf;
			m_children.Add((IntPtr)pChild);
		}

		// Price of the component with everything installed in it, in a price type.
		public double GetTotal(int priceType)
		{
			double total = GetTemplate().GetPrice(priceType);
			foreach (IntPtr pChild in m_children)
				total += ((IComponent*)pChild)->GetObject().GetTotal(priceType);
			return total * m_nQuantity;
		}

		// A copy with the same templates, quantities and install status.
		public static IComponent* Copy(IComponent* pComponent)
		{
			ComponentObject source = pComponent->GetObject();
			IComponent* pCopy = Create(source.m_pTemplate, source.m_nQuantity);
			pCopy->GetObject().m_uInstallType = source.m_uInstallType;
			pCopy->GetObject().m_sName = source.m_sName;
			pCopy->GetObject().m_settings = (Hashtable)source.m_settings.Clone();
			foreach (IntPtr pChild in source.m_children)
				pCopy->GetObject().AddChild(Copy((IComponent*)pChild));
			return pCopy;
		}

		public static void Delete(IComponent* pComponent)
		{
			foreach (IntPtr pChild in pComponent->GetObject().m_children)
				Delete((IComponent*)pChild);
			Module.DeleteObject(pComponent);
		}
	}

	// Starts the configurator on a new configuration: it joins the quote and the answer 7 asks for the configurator.
	public unsafe struct WizardLauncher
	{
		public IntPtr m_hObject;
		private static WizardLauncher* m_pInstance;

		public static WizardLauncher* GetInstance()
		{
			if (m_pInstance == null)
				m_pInstance = (WizardLauncher*)Module.NewObject(null);
			return m_pInstance;
		}

		public int Launch(int nMode, IComponent* pComponent, CVisualObject* pFrame, int nParam1, int nParam2)
		{
			DRARATEC.Presentation.Services.MVCFramework.Utility.GetDoc()->GetObject().AddConfiguration(pComponent);
			return 7;
		}
	}

	public unsafe struct ComponentBuilder
	{
		public IntPtr m_hObject;
		private static ComponentBuilder* m_pInstance;

		public static ComponentBuilder* GetInstance()
		{
			if (m_pInstance == null)
				m_pInstance = (ComponentBuilder*)Module.NewObject(null);
			return m_pInstance;
		}

		// Builds a component from a template; a model gets its standard options installed when bDefaults is set.
		public IComponent* Build(CTXmlBase* pTemplate, bool bDefaults, int nQuantity, int nLevel)
		{
			IComponent* pComponent = ComponentObject.Create((CTComponent*)pTemplate, nQuantity);
			ComponentObject component = pComponent->GetObject();
			if (bDefaults && component.GetTemplate().m_bModel)
			{
				foreach (IntPtr pOption in Module.GetDatabase()->GetObject().m_templates)
				{
					TComponentObject option = ((CTComponent*)pOption)->GetObject();
					if (option.m_bStandard && !option.m_bModel && option.IsInFamily(component.GetTemplate().m_sFamily))
						component.AddChild(Build((CTXmlBase*)pOption, false, 1, nLevel + 1));
				}
			}
			return pComponent;
		}
	}
}
