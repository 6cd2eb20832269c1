/*
 * Serves the catalog lists of CatalogModel from the database object. Price types go out in an
 * update event, and brands and a brand's families come back as copies. A family's models are built
 * from the templates, and setting a model keeps its ID and looks up its template.
 */
using System.Collections;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.Model
{
	internal partial class CatalogModel
	{
		public unsafe void On_GetPriceType(IMVCComponent source, MVCArgs args)
		{
			MVCArgs pNewArgs = new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PRICE_DATA, new ArrayList(Module.GetDatabase()->GetObject().m_priceTypes));
			FireEvent(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, this, pNewArgs);
		}

		// The chosen model is the template of the configuration to build.
		public unsafe void On_SetModel(IMVCComponent source, MVCArgs args)
		{
			m_sCurrentModel = ((CatalogData)args.GetData()).ID;
			// The ID is parsed as a number; an ID with no template leaves m_pTemplate null.
			m_pTemplate = Module.GetDatabase()->GetObject().FindTemplate(System.Int32.Parse(m_sCurrentModel));
		}

		private unsafe ArrayList GetBrandList()
		{
			return new ArrayList(Module.GetDatabase()->GetObject().m_brands);
		}

		private unsafe ArrayList GetFamilyList(string brandId)
		{
			m_sCurrentBrand = brandId;
			ArrayList families = (ArrayList)Module.GetDatabase()->GetObject().m_families[brandId];
			// An unknown brand ID gives an empty list; the copy lets callers change the list
			// without touching the catalog's.
			return families != null ? new ArrayList(families) : new ArrayList();
		}

		private unsafe ArrayList GetModelList(string family)
		{
			ArrayList models = new ArrayList();
			foreach (System.IntPtr pTemplate in Module.GetDatabase()->GetObject().m_templates)
			{
				TComponentObject template = ((CTComponent*)pTemplate)->GetObject();
				// Options are skipped even when they name the family, and the family must match
				// exactly.
				if (template.m_bModel && template.m_sFamily == family)
					models.Add(new CatalogData(template.m_sPartNumber + "  " + template.m_sDescription, template.m_nID.ToString()));
			}
			return models;
		}
	}
}
