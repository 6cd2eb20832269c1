// The native catalog database (CDatabase, CTComponent, CTXmlBase) that the managed files reach through pointers.
// Each struct keeps in its first field the GCHandle of the managed object that holds its data.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Services.Database
{
	public unsafe struct CTXmlBase
	{
		public IntPtr m_hObject;
	}

	// A list of messages (of a section).
	public unsafe struct ColumnInfo
	{
		public IntPtr m_hObject;

		internal ArrayList GetObject()
		{
			return (ArrayList)GCHandle.FromIntPtr(m_hObject).Target;
		}
	}

	// A group of templates (a category of the price export).
	public unsafe struct CDbGroup
	{
		public IntPtr m_hObject;

		internal DbGroupObject GetObject()
		{
			return (DbGroupObject)GCHandle.FromIntPtr(m_hObject).Target;
		}
	}

	internal class DbGroupObject
	{
		public string m_sName;
		public ArrayList m_components = new ArrayList();
	}

	public unsafe struct CTComponent
	{
		public IntPtr m_hObject;

		internal TComponentObject GetObject()
		{
			return (TComponentObject)GCHandle.FromIntPtr(m_hObject).Target;
		}
	}

	// A catalog template: a model or an option, with its prices per price type.
	internal class TComponentObject
	{
		public int m_nID;
		public string m_sPartNumber;
		public string m_sDescription;
		public string m_sFamily;
		public SectionType m_section;
		public bool m_bModel;
		public bool m_bStandard;
		public int m_nMaxQty;
		public int m_nChoice;
		public string m_sCategory;
		public Hashtable m_prices = new Hashtable();
		public ArrayList m_sections = new ArrayList();
		public Hashtable m_sectionLimits = new Hashtable();
		public ComponentInfoData m_info;

		public bool IsInFamily(string family)
		{
			return Array.IndexOf(m_sFamily.Split(' '), family) >= 0;
		}

		// The search rule of Find a part and the Database window: the part number whole (bAll) or in part,
		// the description always in part; text is upper case.
		public bool Matches(string text, bool bByPartNo, bool bByDesc, bool bAll)
		{
			string partNumber = m_sPartNumber.ToUpperInvariant();
			return (bByPartNo && (bAll ? partNumber == text : partNumber.Contains(text)))
				|| (bByDesc && m_sDescription.ToUpperInvariant().Contains(text));
		}

		public double GetPrice(int priceType)
		{
			return m_prices.ContainsKey(priceType) ? (double)m_prices[priceType] : 0.0;
		}

		public static string FormatPrice(double price)
		{
			return price.ToString("$#,##0.00", CultureInfo.InvariantCulture);
		}
	}

	public unsafe struct CDatabase
	{
		public IntPtr m_hObject;

		internal DatabaseObject GetObject()
		{
			return (DatabaseObject)GCHandle.FromIntPtr(m_hObject).Target;
		}
	}

	// The catalog: price types, the brand > family > model tree, the options and the export categories.
	// It is read from the shipped data file, or from the user's copy when one was committed.
	internal unsafe class DatabaseObject
	{
		public ArrayList m_priceTypes = new ArrayList();
		public ArrayList m_brands = new ArrayList();
		public Hashtable m_families = new Hashtable();
		public ArrayList m_categories = new ArrayList();
		public ArrayList m_templates = new ArrayList();
		private Hashtable m_byID = new Hashtable();
		private Hashtable m_elements = new Hashtable();
		private XmlDocument m_doc;

		public static string GetShippedPath()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("data", "catalog.xml"));
		}

		public static string GetUserPath()
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("Hobbes", "catalog.xml"));
		}

		public void Load()
		{
			Load(File.Exists(GetUserPath()) ? GetUserPath() : GetShippedPath());
		}

		// Reading again keeps every template's pointer: only its fields are refreshed.
		public void Load(string path)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			m_doc = doc;
			m_priceTypes.Clear();
			m_brands.Clear();
			m_families.Clear();
			m_categories.Clear();
			foreach (XmlElement e in doc.SelectNodes("/catalog/priceType"))
			{
				PriceData price = new PriceData(e.GetAttribute("description"), Int32.Parse(e.GetAttribute("id")));
				price.StrType = e.GetAttribute("column");
				m_priceTypes.Add(price);
			}
			foreach (XmlElement e in doc.SelectNodes("/catalog/category"))
				m_categories.Add(new CatalogData(e.GetAttribute("description"), e.GetAttribute("id")));
			foreach (XmlElement brand in doc.SelectNodes("/catalog/brand"))
			{
				m_brands.Add(new CatalogData(brand.GetAttribute("name"), brand.GetAttribute("id")));
				ArrayList families = new ArrayList();
				m_families[brand.GetAttribute("id")] = families;
				foreach (XmlElement family in brand.SelectNodes("family"))
				{
					families.Add(new CatalogData(family.GetAttribute("name"), family.GetAttribute("id")));
					foreach (XmlElement model in family.SelectNodes("model"))
						LoadTemplate(model, family.GetAttribute("id"));
				}
			}
			foreach (XmlElement option in doc.SelectNodes("/catalog/option"))
				LoadTemplate(option, option.GetAttribute("family"));
		}

		private void LoadTemplate(XmlElement e, string family)
		{
			int id = Int32.Parse(e.GetAttribute("id"));
			CTComponent* pTemplate = FindTemplate(id);
			if (pTemplate == null)
			{
				pTemplate = (CTComponent*)Module.NewObject(new TComponentObject());
				m_templates.Add((IntPtr)pTemplate);
				m_byID[id] = (IntPtr)pTemplate;
			}
			TComponentObject t = pTemplate->GetObject();
			m_elements[id] = e;
			t.m_nID = id;
			t.m_bModel = e.Name == "model";
			t.m_sFamily = family;
			t.m_sPartNumber = e.GetAttribute("pn");
			t.m_sDescription = e.GetAttribute("description");
			t.m_sCategory = e.GetAttribute("category");
			t.m_bStandard = e.GetAttribute("standard") == "1";
			t.m_nMaxQty = e.HasAttribute("max") ? Int32.Parse(e.GetAttribute("max")) : 0;
			t.m_nChoice = e.HasAttribute("choice") ? Int32.Parse(e.GetAttribute("choice")) : 0;
			if (e.HasAttribute("section"))
				t.m_section = (SectionType)Enum.Parse(typeof(SectionType), e.GetAttribute("section"));
			t.m_prices.Clear();
			foreach (XmlElement price in e.SelectNodes("price"))
				t.m_prices[Int32.Parse(price.GetAttribute("type"))] = Double.Parse(price.InnerText, CultureInfo.InvariantCulture);
			t.m_sections.Clear();
			t.m_sectionLimits.Clear();
			foreach (XmlElement section in e.SelectNodes("section"))
			{
				SectionType type = (SectionType)Enum.Parse(typeof(SectionType), section.GetAttribute("type"));
				t.m_sections.Add(type);
				if (section.HasAttribute("slots"))
					t.m_sectionLimits[type] = Int32.Parse(section.GetAttribute("slots"));
			}
			XmlElement info = (XmlElement)e.SelectSingleNode("info");
			t.m_info = null;
			if (info != null)
			{
				ArrayList links = new ArrayList();
				foreach (XmlElement link in info.SelectNodes("link"))
					links.Add(new LinkData(link.GetAttribute("description"), link.GetAttribute("url")));
				t.m_info = new ComponentInfoData(info.GetAttribute("title"), info.InnerText.Trim(), info.GetAttribute("picture"), links);
			}
		}

		// Writes the descriptions and prices to the user's copy of the catalog.
		public void Commit()
		{
			foreach (IntPtr pTemplate in m_templates)
			{
				TComponentObject t = ((CTComponent*)pTemplate)->GetObject();
				XmlElement e = (XmlElement)m_elements[t.m_nID];
				e.SetAttribute("description", t.m_sDescription);
				foreach (XmlElement price in e.SelectNodes("price"))
					price.InnerText = t.GetPrice(Int32.Parse(price.GetAttribute("type"))).ToString("0.00", CultureInfo.InvariantCulture);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(GetUserPath()));
			m_doc.Save(GetUserPath());
		}

		// Gives back the committed descriptions (bDescriptions) or prices.
		public void Rollback(bool bDescriptions)
		{
			foreach (IntPtr pTemplate in m_templates)
			{
				TComponentObject t = ((CTComponent*)pTemplate)->GetObject();
				XmlElement e = (XmlElement)m_elements[t.m_nID];
				if (bDescriptions)
					t.m_sDescription = e.GetAttribute("description");
				else
					foreach (XmlElement price in e.SelectNodes("price"))
						t.m_prices[Int32.Parse(price.GetAttribute("type"))] = Double.Parse(price.InnerText, CultureInfo.InvariantCulture);
			}
		}

		// Goes back to the shipped catalog.
		public void RestoreDefaults()
		{
			if (File.Exists(GetUserPath()))
				File.Delete(GetUserPath());
			Load(GetShippedPath());
		}

		public CTComponent* FindTemplate(int id)
		{
			return m_byID.ContainsKey(id) ? (CTComponent*)(IntPtr)m_byID[id] : null;
		}
	}
}
