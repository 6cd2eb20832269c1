// The part of the native module that the managed files call (Module.X), written in C#.
// main.cs and Module.cs hold the decompiled MFC half and stay out of the build.
using System;
using System.Runtime.InteropServices;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Services.Database;

internal static unsafe partial class Module
{
	private static CDatabase* m_pDatabase;

	public static void* @new(uint size)
	{
		return Marshal.AllocHGlobal((int)size).ToPointer();
	}

	public static void delete(void* p)
	{
		Marshal.FreeHGlobal((IntPtr)p);
	}

	// A native object: one field, the GCHandle of the managed object that holds its data.
	public static void* NewObject(object data)
	{
		IntPtr* p = (IntPtr*)@new((uint)sizeof(IntPtr));
		*p = GCHandle.ToIntPtr(GCHandle.Alloc(data));
		return p;
	}

	public static void DeleteObject(void* p)
	{
		GCHandle.FromIntPtr(*(IntPtr*)p).Free();
		delete(p);
	}

	public static CDatabase* GetDatabase()
	{
		if (m_pDatabase == null)
		{
			DatabaseObject database = new DatabaseObject();
			database.Load();
			m_pDatabase = (CDatabase*)NewObject(database);
		}
		return m_pDatabase;
	}

	// Takes a configuration out of the document and frees it.
	public static void DestroyConfiguration(IDocument* pDoc, IComponent* pConfiguration)
	{
		pDoc->GetObject().m_configurations.Remove((IntPtr)pConfiguration);
		ComponentObject.Delete(pConfiguration);
	}

	public static IDocument* GetDocumentHandle(IDocument* pDoc)
	{
		return pDoc;
	}

	// Lets the document's views show its current state.
	public static void ReleaseHandle(IDocument* pDoc)
	{
		pDoc->GetObject().UpdateViews();
	}

	public static void AddComponentToGroup(CDbGroup* pGroup, CTComponent* pTComponent)
	{
		pGroup->GetObject().m_components.Add((IntPtr)pTComponent);
	}

	public static void Commit(CDatabase* pDb)
	{
		pDb->GetObject().Commit();
	}

	public static void Rollback(CDatabase* pDb, bool bDescriptions)
	{
		pDb->GetObject().Rollback(bDescriptions);
	}

	// Sets the price type the quote's lines are priced in, and the views follow; without bUpdatePrices (a list just loaded) nothing changes.
	public static void buc(IDocument* pDoc, int priceType, bool bUpdatePrices)
	{
		if (bUpdatePrices)
			pDoc->Destory(priceType, true);
	}

	public static uint GetInstallType(CVisualObject* pComponent)
	{
		return ((IComponent*)pComponent)->GetObject().m_uInstallType;
	}

	public static void SetInstallType(CVisualObject* pComponent, uint uInstallType)
	{
		((IComponent*)pComponent)->GetObject().m_uInstallType = uInstallType;
	}

	// Template of a component.
	public static CTComponent* bvu(IComponent* pComponent)
	{
		return pComponent->GetObject().m_pTemplate;
	}

	// Standard flag of a template.
	public static int bvv(CTComponent* pTComponent)
	{
		return pTComponent->GetObject().m_bStandard ? 1 : 0;
	}
}

// MFC list types that PartCollection's list overloads name; nothing walks them.
public unsafe struct __POSITION
{
}

public unsafe struct CPtrList
{
	public unsafe struct CNode
	{
		public CNode* pNext;
		public CNode* pPrev;
		public void* data;
	}
}

// The groups chosen for the price export (CDbGroup*).
public unsafe struct GroupPtrList
{
	public IntPtr m_hObject;

	internal System.Collections.ArrayList GetObject()
	{
		return (System.Collections.ArrayList)GCHandle.FromIntPtr(m_hObject).Target;
	}
}

// The components a configurator added (IComponent*), taken out again when it is cancelled.
public unsafe struct AE
{
	public IntPtr m_hObject;

	internal System.Collections.ArrayList GetObject()
	{
		return (System.Collections.ArrayList)GCHandle.FromIntPtr(m_hObject).Target;
	}
}

public unsafe struct ae
{
}

public unsafe struct af
{
}
