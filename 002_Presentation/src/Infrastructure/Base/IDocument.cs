// The native quote document (IDocument) that the managed files reach through a pointer.
// The struct keeps in its first field the GCHandle of the managed object that holds the quote.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using DRARATEC.Domain.Component;
using DRARATEC.Services.Database;

namespace DRARATEC.Infrastructure.Base
{
	public unsafe struct IDocument
	{
		public IntPtr m_hObject;

		internal DocumentObject GetObject()
		{
			return (DocumentObject)GCHandle.FromIntPtr(m_hObject).Target;
		}

		// The configurator ends: the quote takes its price type and, with bUpdate, shows its state.
		public void Destory(int priceType, bool bUpdate)
		{
			GetObject().m_priceType = priceType;
			if (bUpdate)
				GetObject().UpdateViews();
		}

		// Takes an installed component out of its parent and frees it.
		public void DelComponent(IComponent* pComponent)
		{
			ComponentObject component = pComponent->GetObject();
			if (component.m_pParent != null)
				component.m_pParent->GetObject().m_children.Remove((IntPtr)pComponent);
			ComponentObject.Delete(pComponent);
		}

		public CTComponent* FindComponent(int id)
		{
			return Module.GetDatabase()->GetObject().FindTemplate(id);
		}

		// The main frame the document is shown in.
		public CVisualObject* GetFrame()
		{
			return GetObject().m_pFrame;
		}
	}

	// The quote: the configurations the wizards add, in order, and the current price type.
	internal unsafe class DocumentObject
	{
		public ArrayList m_configurations = new ArrayList();
		public int m_priceType = 1;
		public CVisualObject* m_pFrame;
		public event EventHandler Changed;

		public void AddConfiguration(IComponent* pConfiguration)
		{
			m_configurations.Add((IntPtr)pConfiguration);
			UpdateViews();
		}

		public double GetTotal(int priceType)
		{
			double total = 0.0;
			foreach (IntPtr pConfiguration in m_configurations)
				total += ((IComponent*)pConfiguration)->GetObject().GetTotal(priceType);
			return total;
		}

		public void UpdateViews()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
