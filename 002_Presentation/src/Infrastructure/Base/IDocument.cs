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
	}

	// The quote: the configurations the wizards add, in order, and the current price type.
	internal unsafe class DocumentObject
	{
		public ArrayList m_configurations = new ArrayList();
		public int m_priceType = 1;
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
