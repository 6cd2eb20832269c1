/*
 * Builds and shows the configurator for one component. A ConfigModel wraps the component, and a
 * wizard holds a tab control with one page for each of the model's sections except CTO, followed
 * by a Summary page. Every widget is joined to its controller and the shared model through MVC.
 * Configure runs in a fixed order: handlers, model, wizard, tab control, pages, then
 * UpdateStorageSections, and only then the modal dialog. Restarting copies the configuration,
 * which WizardLauncher.Launch adds to the quote, and configures the copy. Two handlers show the
 * help text and the quote.
 */
using System;
using System.Windows.Forms;
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.Controller
{
	partial class ContainerCtr
	{
		// The configurator: WizardW holding a tab page per section of the model, then the Summary.
		public unsafe void Configure(IComponent* pComponent, bool bConfiguration)
		{
			Initialize();
			RegisterHandler(MenuCmdEvents.SHOW_HELP, new EventProcessor(On_ShowHelp));
			RegisterHandler(MenuCmdEvents.SHOW_QUOTE_DIALOG, new EventProcessor(On_ShowQuote));
			// A new model is made on each call; every page and widget built below shares it
			// through AddPage and AddWidget.
			m_pConfigModel = new ConfigModel();
			m_pConfigModel.SetConfigComponent(pComponent);
			WizardW wizardW = new WizardW();
			wizardW.SetTitle("Configure " + pComponent->GetObject().m_sName);
			// Restart is offered only when bConfiguration is set.
			wizardW.SetAllowRestart(bConfiguration);
			WizardCtr wizardCtr = new WizardCtr();
			wizardCtr.Initialize();
			// MVC joins model, wizard widget and controller; the controller then becomes this
			// container's child named Wizard.
			new MVC(m_pConfigModel, wizardW, wizardCtr);
			AddChild("Wizard", wizardCtr);

			TabControlW tabControl = new TabControlW();
			TabControlCtr tabControlCtr = new TabControlCtr();
			tabControlCtr.Initialize();
			tabControlCtr.SetName(WizardCtr.TAB_CONTROL);
			// The tab control gets no model; instead its controller is added as a listener of the
			// config model on the next line.
			new MVC(null, tabControl, tabControlCtr);
			m_pConfigModel.AddListener(tabControlCtr);
			wizardCtr.AddChild(WizardCtr.TAB_CONTROL, tabControlCtr);
			// The CTO form factor is chosen before the configurator opens.
			foreach (SectionType section in m_pConfigModel.GetModelSections())
				if (section != SectionType.CTO)
					AddSectionPage(tabControl, tabControlCtr, section);
			// Summary always comes after every section page.
			AddSummaryPage(tabControl, tabControlCtr);
			wizardW.SetContentPanel(tabControl);
			// Called only once every page and widget is registered with the model, just before the
			// dialog opens.
			m_pConfigModel.UpdateStorageSections();
			// Modal: Configure returns only when the wizard closes.
			wizardW.ShowDialog();
		}

		private SectionCtr AddPage(TabControlW tabControl, TabControlCtr tabControlCtr, SectionType section, string name)
		{
			TabPageW page = new TabPageW();
			page.SetName(name);
			// Count is read before the page is added, so TabIndex equals the page's position; the
			// first page gets 0.
			page.TabIndex = tabControl.TabPages.Count;
			SectionCtr sectionCtr = new SectionCtr();
			sectionCtr.Initialize();
			sectionCtr.SetSectionType(section);
			// The page and its section controller listen to each other, and the controller also
			// reports to the model.
			page.AddListener(sectionCtr);
			sectionCtr.AddListener(page);
			sectionCtr.AddListener(m_pConfigModel);
			tabControlCtr.AddChild(name, sectionCtr);
			// The page is appended last, which is why callers find it at TabPages.Count - 1.
			tabControl.TabPages.Add(page);
			return sectionCtr;
		}

		// A section: its options and installed items, their information, additional and installed info and messages.
		private void AddSectionPage(TabControlW tabControl, TabControlCtr tabControlCtr, SectionType section)
		{
			string name = ConfigModel.GetSectionName(section);
			SectionCtr sectionCtr = AddPage(tabControl, tabControlCtr, section, name);
			PanelW content = ((TabPageW)tabControl.TabPages[tabControl.TabPages.Count - 1]).GetContentPanel();
			// Option sections get one widget that fills the page and return here; the others get
			// the five-widget layout below.
			if (AddOptionPage(sectionCtr, content, section))
				return;

			SelectorW selectorW = new SelectorW();
			SelectorCtr selectorCtr = new SelectorCtr();
			selectorCtr.Initialize();
			selectorCtr.SetSectionType(section);
			AddWidget(sectionCtr, "Selector", selectorCtr, selectorW);
			// The selector takes the widest area; the other four widgets share the rows below it.
			content.PlaceItem(selectorW, 1, 1, 10, 22, true);

			InstalledInfoW installedInfoW = new InstalledInfoW();
			installedInfoW.Initialize();
			installedInfoW.SetTitle(name);
			InstalledInfoCtr installedInfoCtr = new InstalledInfoCtr();
			installedInfoCtr.Initialize();
			installedInfoCtr.SetSectionType(section);
			AddWidget(sectionCtr, "InstalledInfo", installedInfoCtr, installedInfoW);
			content.PlaceItem(installedInfoW, 23, 1, 6, 4, false);

			MessageBoxW messageBoxW = new MessageBoxW();
			messageBoxW.Initialize();
			messageBoxW.RegisterEvents();
			MessageCtr messageCtr = new MessageCtr();
			messageCtr.Initialize();
			AddWidget(sectionCtr, "Messages", messageCtr, messageBoxW);
			content.PlaceItem(messageBoxW, 23, 7, 4, 5, true);

			TextBoxW textBoxW = new TextBoxW();
			textBoxW.Initialize();
			AddInfoCtr addInfoCtr = new AddInfoCtr();
			addInfoCtr.Initialize();
			addInfoCtr.SetSectionType(section);
			AddWidget(sectionCtr, "AddInfo", addInfoCtr, textBoxW);
			content.PlaceItem(textBoxW, 28, 1, 4, 13, true);

			ComponentInfoW componentInfoW = new ComponentInfoW();
			ComponentInfoCtr componentInfoCtr = new ComponentInfoCtr();
			componentInfoCtr.Initialize();
			AddWidget(sectionCtr, "ComponentInfo", componentInfoCtr, componentInfoW);
			content.PlaceItem(componentInfoW, 28, 5, 6, 13, true);
		}

		// Memory settings, RAID and storage, and software have a widget of their own.
		private bool AddOptionPage(SectionCtr sectionCtr, PanelW content, SectionType section)
		{
			// Stays null for any section other than MEMORY_SETTINGS, RAID or SOFTWARE, so the
			// method then places nothing and returns false.
			Control widget = null;
			if (section == SectionType.MEMORY_SETTINGS)
			{
				MemoryOptionCtr memoryCtr = new MemoryOptionCtr();
				memoryCtr.Initialize();
				memoryCtr.RegisterEvents();
				widget = new MemoryW();
				AddWidget(sectionCtr, "Memory", memoryCtr, (IWidget)widget);
			}
			else if (section == SectionType.RAID)
			{
				RaidCtr raidCtr = new RaidCtr();
				raidCtr.Initialize();
				raidCtr.RegisterEvents();
				widget = new RaidW();
				((RaidW)widget).SetModelSections(m_pConfigModel.GetModelSections());
				AddWidget(sectionCtr, "Raid", raidCtr, (IWidget)widget);
			}
			else if (section == SectionType.SOFTWARE)
			{
				SoftwareOptionCtr softwareCtr = new SoftwareOptionCtr();
				softwareCtr.Initialize();
				softwareCtr.RegisterEvents();
				widget = new SoftwareOptionW();
				AddWidget(sectionCtr, "Software", softwareCtr, (IWidget)widget);
			}
			if (widget != null)
				content.PlaceItem(widget, 1, 1, 10, 30, true);
			return widget != null;
		}

		private void AddSummaryPage(TabControlW tabControl, TabControlCtr tabControlCtr)
		{
			SectionCtr sectionCtr = AddPage(tabControl, tabControlCtr, SectionType.SUMMARY, "Summary");
			SummaryW summaryW = new SummaryW();
			summaryW.Initialize();
			summaryW.RegisterEvents();
			SummaryCtr summaryCtr = new SummaryCtr();
			summaryCtr.Initialize();
			AddWidget(sectionCtr, "Summary", summaryCtr, summaryW);
			((TabPageW)tabControl.TabPages[tabControl.TabPages.Count - 1]).GetContentPanel().PlaceItem(summaryW, 1, 1, 10, 40, true);
		}

		private void AddWidget(SectionCtr sectionCtr, string name, AbstractController controller, IWidget widget)
		{
			// Every widget shares m_pConfigModel; the controller is registered in the section
			// controller under the given name.
			new MVC(m_pConfigModel, widget, controller);
			sectionCtr.AddChild(name, controller);
		}

		public unsafe void On_RestartCopyWizard(IMVCComponent sender, MVCArgs args)
		{
			// A deep copy: the children are copied recursively and the settings table is cloned.
			// Launch adds the copy to the quote and returns 7, the only answer that goes on to
			// configuring it.
			IComponent* pNewComponent = ComponentObject.Copy(m_pConfigModel.GetConfigComponent());
			if (WizardLauncher.GetInstance()->Launch(0, pNewComponent, Utility.GetDoc()->GetFrame(), 0, 0) == 7)
				ConfigureRestarted(pNewComponent, false);
		}

		// A restarted configuration has joined the quote: a new one of a CTO model first gets its form factor, as
		// New CTO configuration gives it; Cancel takes the configuration out again, as after New configuration.
		private unsafe void ConfigureRestarted(IComponent* pNewComponent, bool bNew)
		{
			// Only a new configuration whose template has a CTO section goes to the form factor
			// wizard; any other goes to ConfigSelectCtr.
			if (bNew && pNewComponent->GetObject().GetTemplate().m_sections.Contains(SectionType.CTO))
			{
				MVCFacade.GetInstance().LaunchWizardCTO(pNewComponent);
				return;
			}
			ConfigSelectCtr selectCtr = new ConfigSelectCtr();
			selectCtr.Initialize();
			selectCtr.Configure(pNewComponent);
		}

		private void On_ShowHelp(IMVCComponent sender, MVCArgs args)
		{
			System.Windows.Forms.MessageBox.Show("Each tab is a section of the model: add options with >> (or double-click, or Insert), remove installed items with << (or double-click, or Delete).\n"
				+ "Next and Back walk the sections; the Summary lists the whole configuration and its name.\n"
				+ "Add and Exit puts the configuration in the quote; Cancel takes out what this configurator added and gives back what it took out.", "Configurator help");
		}

		private unsafe void On_ShowQuote(IMVCComponent sender, MVCArgs args)
		{
			// Each configuration gives one tab-separated line with its name and its total in the
			// document's price type, followed by a Total line for the whole quote.
			System.Text.StringBuilder quote = new System.Text.StringBuilder();
			DRARATEC.Infrastructure.Base.DocumentObject doc = Utility.GetDoc()->GetObject();
			foreach (IntPtr pConfiguration in doc.m_configurations)
			{
				ComponentObject configuration = ((IComponent*)pConfiguration)->GetObject();
				quote.Append(configuration.m_sName).Append("\t").Append(TComponentObject.FormatPrice(configuration.GetTotal(doc.m_priceType))).Append("\n");
			}
			quote.Append("Total\t").Append(TComponentObject.FormatPrice(doc.GetTotal(doc.m_priceType)));
			System.Windows.Forms.MessageBox.Show(quote.ToString(), "Quote");
		}
	}
}
