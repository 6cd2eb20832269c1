// Stand-in for the native main frame (CMainFrame): the quote and the menu of commands.
using System;
using System.Drawing;
using System.Windows.Forms;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Views.NetDialogs;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Views.Windows
{
	/// <summary>
	/// The main window is a menu of commands over a detail list of the quote and a total label,
	/// redrawn whenever the document raises Changed.
	/// </summary>
	internal class CMainFrame : Form
	{
		/// <summary>
		/// One row per component, indented by depth; each row's Tag holds the component's
		/// IComponent pointer, which Edit configuration reads back.
		/// </summary>
		private ListView m_QuoteView;
		private Label m_Total;

		public unsafe CMainFrame()
		{
			this.Text = "Hobbes";
			this.ClientSize = new Size(760, 480);

			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add("&File");
			file.MenuItems.Add("&Export quote to Excel...", new EventHandler(this.OnExportQuote_Click));
			file.MenuItems.Add("E&xit", new EventHandler(this.OnExit_Click));
			MenuItem configuration = menu.MenuItems.Add("&Configuration");
			configuration.MenuItems.Add("&New configuration...", new EventHandler(this.OnNewConfiguration_Click));
			configuration.MenuItems.Add("New &CTO configuration...", new EventHandler(this.OnNewCTOConfiguration_Click));
			configuration.MenuItems.Add("&Edit configuration...", new EventHandler(this.OnEditConfiguration_Click));
			MenuItem tools = menu.MenuItems.Add("&Tools");
			tools.MenuItems.Add("&Find a part...", new EventHandler(this.OnFindAPart_Click));
			tools.MenuItems.Add("&Database...", new EventHandler(this.OnDatabase_Click));
			tools.MenuItems.Add("&Export prices...", new EventHandler(this.OnExportPrices_Click));
			MenuItem help = menu.MenuItems.Add("&Help");
			help.MenuItems.Add("&About Hobbes", new EventHandler(this.OnAbout_Click));
			this.Menu = menu;

			m_QuoteView = new ListView();
			m_QuoteView.View = View.Details;
			m_QuoteView.FullRowSelect = true;
			m_QuoteView.Columns.Add("Part number", 120, HorizontalAlignment.Left);
			m_QuoteView.Columns.Add("Description", 360, HorizontalAlignment.Left);
			m_QuoteView.Columns.Add("Quantity", 70, HorizontalAlignment.Right);
			m_QuoteView.Columns.Add("Price", 110, HorizontalAlignment.Right);
			m_QuoteView.Dock = DockStyle.Fill;

			m_Total = new Label();
			m_Total.Dock = DockStyle.Bottom;
			m_Total.TextAlign = ContentAlignment.MiddleRight;
			m_Total.Height = 28;
			m_Total.Padding = new Padding(0, 0, 12, 0);

			// The fill-docked list is added before the bottom-docked label; WinForms docks the
			// last-added control first, so the label takes the bottom strip and the list fills the
			// rest.
			this.Controls.Add(m_QuoteView);
			this.Controls.Add(m_Total);

			// Subscribing here makes every AddConfiguration and UpdateViews call on the document
			// redraw this quote.
			Utility.GetDoc()->GetObject().Changed += new EventHandler(this.OnDocument_Changed);
			// The form is wrapped in a native object, so IDocument.GetFrame returns a pointer to
			// this window.
			Utility.GetDoc()->GetObject().m_pFrame = (CVisualObject*)Module.NewObject(this);
			// First draw; an empty document shows no rows.
			UpdateQuote();
		}

		// Lists each configuration, its installed lines, and the total in the document's price type.
		public unsafe void UpdateQuote()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			m_QuoteView.Items.Clear();
			foreach (IntPtr pConfiguration in doc.m_configurations)
				AddLines((IComponent*)pConfiguration, doc.m_priceType, 0);
			// The label names the price data whose Type equals the document's price type; the last
			// match wins, and with no match the parentheses stay empty.
			PriceData priceType = null;
			foreach (PriceData price in Module.GetDatabase()->GetObject().m_priceTypes)
				if (price.Type == doc.m_priceType)
					priceType = price;
			m_Total.Text = "Total (" + (priceType != null ? priceType.Description : "") + "): " + TComponentObject.FormatPrice(doc.GetTotal(doc.m_priceType));
		}

		private unsafe void AddLines(IComponent* pComponent, int priceType, int level)
		{
			ComponentObject component = pComponent->GetObject();
			ListViewItem item = new ListViewItem(component.GetTemplate().m_sPartNumber);
			// Top-level lines show the configuration's own name, which can be renamed; children
			// show their template description, indented four spaces per level, so level 2 gets
			// eight spaces.
			item.SubItems.Add(new string(' ', level * 4) + (level == 0 ? component.m_sName : component.GetTemplate().m_sDescription));
			item.SubItems.Add(component.m_nQuantity.ToString());
			// The column shows the template's unit price only, while the total uses GetTotal,
			// which adds the children and multiplies by quantity.
			item.SubItems.Add(TComponentObject.FormatPrice(component.GetTemplate().GetPrice(priceType)));
			item.Tag = (IntPtr)pComponent;
			m_QuoteView.Items.Add(item);
			foreach (IntPtr pChild in component.m_children)
				AddLines((IComponent*)pChild, priceType, level + 1);
		}

		private void OnDocument_Changed(object sender, EventArgs e)
		{
			UpdateQuote();
		}

		private void OnNewConfiguration_Click(object sender, EventArgs e)
		{
			MVCFacade.GetInstance().LaunchWizard();
		}

		// A configuration of the catalog's CTO model joins the quote, and its form factor is chosen.
		private unsafe void OnNewCTOConfiguration_Click(object sender, EventArgs e)
		{
			foreach (IntPtr pTemplate in Module.GetDatabase()->GetObject().m_templates)
			{
				// Only the first template with a CTO section is used; if there is none, the
				// command does nothing.
				if (((CTComponent*)pTemplate)->GetObject().m_sections.Contains(SectionType.CTO))
				{
					// Built with its standard options, then added to the quote before the form
					// factor wizard runs on it.
					IComponent* pConfig = ComponentBuilder.GetInstance()->Build((CTXmlBase*)pTemplate, true, 1, 0);
					Utility.GetDoc()->GetObject().AddConfiguration(pConfig);
					MVCFacade.GetInstance().LaunchWizardCTO(pConfig);
					return;
				}
			}
		}

		// Reopens the configurator on the configuration of the selected quote line.
		private unsafe void OnEditConfiguration_Click(object sender, EventArgs e)
		{
			if (m_QuoteView.SelectedItems.Count == 0)
				return;
			IComponent* pComponent = (IComponent*)(IntPtr)m_QuoteView.SelectedItems[0].Tag;
			// A child row stands for its configuration: parent pointers are followed up to the
			// root component.
			while (pComponent->GetObject().m_pParent != null)
				pComponent = pComponent->GetObject().m_pParent;
			MVCFacade.GetInstance().ReloadComponent(pComponent);
			UpdateQuote();
		}

		// The ordered parts go to the quote, one line per part with its quantity.
		private unsafe void OnFindAPart_Click(object sender, EventArgs e)
		{
			FindAPartW dlg = FindAPartW.GetInstance();
			// The dialog comes from GetInstance and is reused, so it is cleaned before each
			// showing.
			dlg.CleanUp();
			dlg.ShowDialog(this);
			if (dlg.IsOk())
				AddParts(dlg.GetSelectedParts());
		}

		public unsafe void AddParts(PartCollection parts)
		{
			System.Collections.Hashtable added = new System.Collections.Hashtable();
			foreach (IPart part in parts)
			{
				// Parts with the same ID become one component. The first one calls GetComponent
				// and joins the quote, and later ones raise m_nQuantity; for example, three parts
				// with ID 5 give one line with quantity 3.
				if (added.ContainsKey(part.get_ID()))
				{
					((IComponent*)(IntPtr)added[part.get_ID()])->GetObject().m_nQuantity++;
					continue;
				}
				IComponent* pComponent = part.GetComponent();
				added[part.get_ID()] = (IntPtr)pComponent;
				Utility.GetDoc()->GetObject().AddConfiguration(pComponent);
			}
			// AddConfiguration redraws only when a line is added; this call also shows quantities
			// raised after the last addition.
			Utility.GetDoc()->GetObject().UpdateViews();
		}

		private unsafe void OnExportQuote_Click(object sender, EventArgs e)
		{
			DRARATEC.Services.Persistent.CExportQuoteToExcel.GetInstance().ExportQuote(Utility.GetDoc());
		}

		// Committed or restored prices and descriptions show in the quote; a configuration renamed in its summary keeps its name.
		private unsafe void OnDatabase_Click(object sender, EventArgs e)
		{
			// Configurations whose name still equals their template description are remembered;
			// only they take the new description, so renamed ones keep their names.
			System.Collections.ArrayList described = new System.Collections.ArrayList();
			foreach (IntPtr pConfiguration in Utility.GetDoc()->GetObject().m_configurations)
				if (((IComponent*)pConfiguration)->GetObject().m_sName == ((IComponent*)pConfiguration)->GetObject().GetTemplate().m_sDescription)
					described.Add(pConfiguration);
			DatabaseWindowW dlg = DatabaseWindowW.GetInstance();
			dlg.ShowDialog(this);
			if (dlg.get_UpdateDesc())
				foreach (IntPtr pConfiguration in described)
					((IComponent*)pConfiguration)->GetObject().m_sName = ((IComponent*)pConfiguration)->GetObject().GetTemplate().m_sDescription;
			// The flag is reset and the dialog cleaned because the same instance serves the next
			// opening.
			dlg.set_UpdateDesc(false);
			dlg.CleanUp();
			UpdateQuote();
		}

		private void OnExportPrices_Click(object sender, EventArgs e)
		{
			CExportPricesWindow dlg = CExportPricesWindow.GetInstance();
			// Prices are loaded again before each showing.
			dlg.LoadPrices();
			dlg.ShowDialog(this);
		}

		private void OnAbout_Click(object sender, EventArgs e)
		{
			AboutWindowW.GetInstance().ShowDialog();
		}

		private void OnExit_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
