/*
 * Tests the configurator in two ways: through its dialogs, and directly through ConfigModel
 * events. Dialog tests start a new configuration with LaunchWizard and script the modal forms from
 * Application.Idle through RunDialogs. Model tests build a configuration from a catalog template
 * with NewModel, send events made by Args to ProcessEvent, and read the answers a Recorder keeps
 * per event type. All tests share the document from Utility.GetDoc, so each one compares the
 * configuration count with its earlier value and destroys what it added.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Services.Database;

namespace Hobbes.Tests
{
	// Records what a model tells its listeners.
	internal class Recorder : IMVCComponent
	{
		/// <summary>
		/// Holds only the latest data per event type: a later event of the same type overwrites it,
		/// and entries outlive a model when the recorder is reused.
		/// </summary>
		public Hashtable m_last = new Hashtable();

		public void AddListener(IMVCComponent mvcComponent) { }
		public void FireEvent(int eventType, IMVCComponent sender, MVCArgs args) { }
		public void RegisterHandler(int eventType, EventProcessor eventProcessor) { }
		public void RemoveListener(IMVCComponent mvcComponent) { }

		public bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			m_last[eventType] = args.GetData();
			return true;
		}
	}

	public unsafe class ConfigurationTests
	{
		/// <summary>
		/// Searches depth first in Controls order, testing each child before its own children, and
		/// the first match wins. The parent itself is never tested, and null means no match.
		/// </summary>
		internal static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T)
					return (T)child;
				T found = Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		private static Form TopForm()
		{
			// The last entry of Application.OpenForms is taken as the dialog on top; null when no
			// form is open.
			return Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
		}

		/// <summary>
		/// Searches all descendants by name, with the ButtonTypes constants serving as names. A
		/// missing name throws on the [0], and a control that is not a Button fails the cast.
		/// </summary>
		internal static void Click(Control parent, string name)
		{
			((Button)parent.Controls.Find(name, true)[0]).PerformClick();
		}

		// Adds the orderable option at index from the selected section of the wizard.
		private static void AddOption(WizardW wizard, int index)
		{
			SelectorW selector = Find<SelectorW>(Find<TabControlW>(wizard).SelectedTab);
			TreeListView orderable = FindAPartTests.Field<TreeListView>(selector, "m_ListOrderable");
			// Clears any earlier selection so that only the item at index is selected when the
			// button is clicked.
			orderable.SelectedItems.Clear();
			orderable.Items[index].Selected = true;
			FindAPartTests.Field<Button[]>(selector, "m_buttons")[0].PerformClick();
		}

		// Runs a command that opens a selection dialog, then the configurator; each step acts on the dialog on top.
		internal static void RunDialogs(Action command, params Action<Form>[] steps)
		{
			// Captured by the Idle handler: it counts the steps already run, so each step runs
			// once and in order.
			int step = 0;
			EventHandler idle = delegate
			{
				Form top = TopForm();
				// Idle fires many times while a modal dialog waits. A step runs only on a visible
				// form of the expected kind: step 0 on a ConfigSelectW, every later step on a
				// WizardW. A wizard step therefore waits until the wizard is on top.
				if (step < steps.Length && top != null && top.Visible && (step == 0 ? top is ConfigSelectW : top is WizardW))
					steps[step++](top);
			};
			Application.Idle += idle;
			try
			{
				command();
			}
			finally
			{
				// Unhooked in finally so that a failing command leaves no handler acting on the
				// dialogs of later tests.
				Application.Idle -= idle;
			}
		}

		private static void RunNewConfiguration(params Action<Form>[] steps)
		{
			RunDialogs(delegate { MVCFacade.GetInstance().LaunchWizard(); }, steps);
		}

		private static void ChooseModel(Form select, int modelIndex)
		{
			CatalogW catalog = Find<CatalogW>(select);
			// Index 1 is the model that yields CT-400 in these tests.
			FindAPartTests.Field<ComboBox>(catalog, "m_pModelComboBox").SelectedIndex = modelIndex;
			Click(select, ButtonTypes.CONFIGURE_BUTTON);
		}

		[Fact]
		public void ModelConfiguredWithTwoOptionsJoinsTheQuote()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			int before = doc.m_configurations.Count;
			string total = null;
			RunNewConfiguration(
				delegate(Form select) { ChooseModel(select, 1); },
				delegate(Form form)
				{
					WizardW wizard = (WizardW)form;
					AddOption(wizard, 1);
					Find<TabControlW>(wizard).SelectedIndex = 1;
					AddOption(wizard, 1);
					// Read while the wizard is still open, since exiting closes it.
					total = FindAPartTests.Field<Label>(wizard, "labelCalcTotal").Text;
					Click(wizard, ButtonTypes.EXIT_BUTTON);
				});
			Assert.Equal(before + 1, doc.m_configurations.Count);
			IComponent* pConfig = (IComponent*)(IntPtr)doc.m_configurations[doc.m_configurations.Count - 1];
			Assert.Equal("CT-400", pConfig->GetObject().GetTemplate().m_sPartNumber);
			// CT-400 and its standard options, the 8-core processor and a 16 GB module.
			Assert.Equal(4290.00 + 420.00 + 95.00 + 120.00 + 140.00 + 780.00 + 170.00, pConfig->GetObject().GetTotal(1), 2);
			// The seven prices above add up to 6,015.00, so the label read in the wizard agrees
			// with the stored total.
			Assert.Equal("$6,015.00", total);
			Module.DestroyConfiguration(Utility.GetDoc(), pConfig);
		}

		[Fact]
		public void CancelLeavesTheQuoteAsItWas()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			int before = doc.m_configurations.Count;
			RunNewConfiguration(
				delegate(Form select) { ChooseModel(select, 0); },
				delegate(Form form)
				{
					AddOption((WizardW)form, 1);
					Click(form, ButtonTypes.CANCEL_BUTTON);
				});
			Assert.Equal(before, doc.m_configurations.Count);
			RunNewConfiguration(delegate(Form select) { Click(select, ButtonTypes.CANCEL_BUTTON); });
			Assert.Equal(before, doc.m_configurations.Count);
		}

		[Fact]
		public void RestartThenCancelTakesOutOnlyTheRestartedConfiguration()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			int before = doc.m_configurations.Count;
			RunNewConfiguration(
				delegate(Form select) { ChooseModel(select, 0); },
				delegate(Form form) { Click(form, ButtonTypes.RESTART_WIZARD_BUTTON); },
				delegate(Form restarted) { Click(restarted, ButtonTypes.CANCEL_BUTTON); });
			// The configuration from before the restart stays, at index before; Cancel takes out
			// only the restarted one.
			Assert.Equal(before + 1, doc.m_configurations.Count);
			Module.DestroyConfiguration(Utility.GetDoc(), (IComponent*)(IntPtr)doc.m_configurations[before]);
		}

		[Fact]
		public void QuotePriceTypeIsKeptAndTheChosenOneOpensTheConfigurator()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			// The selection dialog starts from the document's price type, and cancelling it leaves
			// the document on 2.
			doc.m_priceType = 2;
			object shown = null;
			RunNewConfiguration(delegate(Form select)
			{
				shown = FindAPartTests.Field<ComboBox>(Find<CatalogW>(select), "m_pPriceTypeComboBox").SelectedValue;
				Click(select, ButtonTypes.CANCEL_BUTTON);
			});
			Assert.Equal(2, shown);
			Assert.Equal(2, doc.m_priceType);

			doc.m_priceType = 1;
			RunNewConfiguration(
				delegate(Form select)
				{
					// Choosing 2 here, while the document holds 1, shows that the wizard takes its
					// price type from this choice.
					FindAPartTests.Field<ComboBox>(Find<CatalogW>(select), "m_pPriceTypeComboBox").SelectedValue = 2;
					Click(select, ButtonTypes.CONFIGURE_BUTTON);
				},
				delegate(Form form)
				{
					shown = FindAPartTests.Field<ComboBox>(form, "m_pPriceTypeComboBox").SelectedValue;
					Click(form, ButtonTypes.CANCEL_BUTTON);
				});
			Assert.Equal(2, shown);
			doc.m_priceType = 1;
		}

		[Fact]
		public void EnclosureConfiguredFromTheConfiguratorShowsItsStorageAndGrowsTheParentTotal()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			string enclosureTabs = null;
			string parentTotal = null;
			RunNewConfiguration(
				delegate(Form select) { ChooseModel(select, 1); },
				delegate(Form form)
				{
					// Checking external storage makes the External storage tab available; the loop
					// below selects it by its title.
					FindAPartTests.Field<CheckBox>(Find<RaidW>(form), "m_externalStorageCheck").Checked = true;
					TabControlW tabs = Find<TabControlW>(form);
					for (int i = 0; i < tabs.TabPages.Count; i++)
						if (tabs.TabPages[i].Text == "External storage")
							tabs.SelectedIndex = i;
					// Option 0 of that section is the enclosure, EXP-D12, as checked below.
					AddOption((WizardW)form, 0);
					SelectorW selector = Find<SelectorW>(tabs.SelectedTab);
					FindAPartTests.Field<TreeListView>(selector, "m_ListInstalled").Items[0].Selected = true;
					// Configure opens the enclosure's own wizard on top of this one. The third
					// step runs on it from Idle while this click is still inside, so the two disks
					// are already counted when the total is read next.
					Click(selector, ButtonTypes.CONFIGURE_BUTTON);
					// CT-400 with its standard options is 4,290.00 + 420.00 + 95.00 + 120.00 +
					// 140.00 = 5,065.00, so the expected $7,035.00 leaves 1,970.00 for the
					// enclosure and its two disks.
					parentTotal = FindAPartTests.Field<Label>(form, "labelCalcTotal").Text;
					Click(form, ButtonTypes.EXIT_BUTTON);
				},
				delegate(Form enclosure)
				{
					enclosureTabs = OptionSectionTests.TabNames(Find<TabControlW>(enclosure));
					AddOption((WizardW)enclosure, 1);
					AddOption((WizardW)enclosure, 1);
					Click(enclosure, ButtonTypes.EXIT_BUTTON);
				});
			Assert.Equal("Internal storage Summary", enclosureTabs);
			// CT-400 with its standard options, the enclosure and two 1 TB disks in it.
			Assert.Equal("$7,035.00", parentTotal);
			IComponent* pConfig = (IComponent*)(IntPtr)doc.m_configurations[doc.m_configurations.Count - 1];
			// The enclosure is the configuration's last child, and its two disks are its own
			// children, not the configuration's.
			IComponent* pEnclosure = (IComponent*)(IntPtr)pConfig->GetObject().m_children[pConfig->GetObject().m_children.Count - 1];
			Assert.Equal("EXP-D12", pEnclosure->GetObject().GetTemplate().m_sPartNumber);
			Assert.Equal(2, pEnclosure->GetObject().m_children.Count);
			Module.DestroyConfiguration(Utility.GetDoc(), pConfig);

			// A model without a RAID page hides no storage tab, even with no disk.
			Recorder recorder = new Recorder();
			ConfigModel model = NewModel("CT-200", recorder, out pConfig);
			// Index 2 is HDD-500 among CT-200's standard options, as listed in the document test.
			// Both deleting the component and removing its pointer from m_children are needed to
			// leave the model with no disk.
			ComponentObject.Delete((IComponent*)(IntPtr)pConfig->GetObject().m_children[2]);
			pConfig->GetObject().m_children.RemoveAt(2);
			model.UpdateStorageSections();
			Assert.False(recorder.m_last.ContainsKey(MenuCmdEvents.HIDE_SECTION_EVENT));
			ComponentObject.Delete(pConfig);
		}

		internal static ConfigModel NewModel(string partNumber, Recorder recorder, out IComponent* pConfig)
		{
			// Passing true adds the model's standard options, as the totals in the other tests
			// show.
			pConfig = ComponentBuilder.GetInstance()->Build((CTXmlBase*)CatalogTests.FindByPartNumber(partNumber), true, 1, 0);
			ConfigModel model = new ConfigModel();
			model.SetConfigComponent(pConfig);
			model.AddListener(recorder);
			return model;
		}

		private static MVCArgs Args(int dataType, object data)
		{
			// Wraps data as an EVENT_INCOMING event of the given data type, the form in which
			// these tests feed every event to the model.
			return new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, dataType, data);
		}

		[Fact]
		public void SectionLimitColoursAndStopsValidation()
		{
			Recorder recorder = new Recorder();
			IComponent* pConfig;
			ConfigModel model = NewModel("CT-200", recorder, out pConfig);
			TemplatePart cpu = new TemplatePart(CatalogTests.FindByPartNumber("CPU-X3008"));
			// CT-200 already holds its standard CPU-X2410, so one more processor makes two, still
			// within the limit of 2.
			model.ProcessEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.PROCESSOR, cpu)));
			ValidateData valid = new ValidateData();
			valid.SetSectionType(SectionType.PROCESSOR);
			model.ProcessEvent(MenuCmdEvents.VALIDATE_SECTION_EVENT, model, Args(DataType.VALIDATE_DATA, valid));
			Assert.False(valid.Cancel());

			model.ProcessEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.PROCESSOR, cpu)));
			PartCollection installed = ((SectionData)recorder.m_last[MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT]).GetParts();
			// Three processors against a limit of 2: the list paints the second LawnGreen and the
			// third Yellow.
			Assert.Equal(3, installed.Count);
			Assert.Equal(System.Drawing.Color.LawnGreen, ((IPart)((IList)installed)[1]).get_ColorToPaint());
			Assert.Equal(System.Drawing.Color.Yellow, ((IPart)((IList)installed)[2]).get_ColorToPaint());
			ValidateData all = new ValidateData();
			all.SetSectionType(SectionType.ALL);
			model.ProcessEvent(MenuCmdEvents.VALIDATE_SECTION_EVENT, model, Args(DataType.VALIDATE_DATA, all));
			Assert.True(all.Cancel());
			Assert.Equal("PROCESSOR: 3 items installed, the model takes at most 2.", ((ArrayList)recorder.m_last[MenuCmdEvents.MESSAGES_UPDATE_EVENT])[0]);

			// An option with a maximum: one service contract.
			TemplatePart service = new TemplatePart(CatalogTests.FindByPartNumber("SVC-3Y"));
			model.ProcessEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.SERVICE, service)));
			model.ProcessEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.SERVICE, service)));
			ValidateData serviceCheck = new ValidateData();
			serviceCheck.SetSectionType(SectionType.SERVICE);
			model.ProcessEvent(MenuCmdEvents.VALIDATE_SECTION_EVENT, model, Args(DataType.VALIDATE_DATA, serviceCheck));
			Assert.True(serviceCheck.Cancel());
			Assert.Equal("SVC-3Y: at most 1 may be installed.", ((ArrayList)recorder.m_last[MenuCmdEvents.MESSAGES_UPDATE_EVENT])[0]);
			ComponentObject.Delete(pConfig);

			// Items count by quantity: one line of two processors overfills the section, one of three contracts passes the maximum.
			model = NewModel("CT-200", recorder, out pConfig);
			// Quantity 2 plus the standard processor counts 3, over the limit of 2. Quantity 3 of
			// SVC-3Y on one line passes its maximum of 1.
			pConfig->GetObject().AddChild(ComponentObject.Create(CatalogTests.FindByPartNumber("CPU-X3008"), 2));
			pConfig->GetObject().AddChild(ComponentObject.Create(CatalogTests.FindByPartNumber("SVC-3Y"), 3));
			model.ProcessEvent(MenuCmdEvents.VALIDATE_SECTION_EVENT, model, Args(DataType.VALIDATE_DATA, all));
			object[] messages = ((ArrayList)recorder.m_last[MenuCmdEvents.MESSAGES_UPDATE_EVENT]).ToArray();
			Assert.Contains("PROCESSOR: 3 items installed, the model takes at most 2.", messages);
			Assert.Contains("SVC-3Y: at most 1 may be installed.", messages);
			ComponentObject.Delete(pConfig);
		}

		[Fact]
		public void PriceTypeRemoveAndCopyChangeTheTotal()
		{
			Recorder recorder = new Recorder();
			IComponent* pConfig;
			ConfigModel model = NewModel("HB-10", recorder, out pConfig);
			model.ProcessEvent(MenuCmdEvents.UPDATE_SECTION_EVENT, model, Args(DataType.SECTION_TYPE, SectionType.MEMORY));
			Assert.Equal("$2,715.00", recorder.m_last[MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT]);
			model.ProcessEvent(MenuCmdEvents.SET_PRICE_TYPE_EVENT, model, Args(DataType.PRICE_DATA, 2));
			// 2,307.75 is 85% of 2,715.00, the same ratio as every list and dealer price pair in
			// these tests, such as 420.00 and 357.00.
			Assert.Equal("$2,307.75", recorder.m_last[MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT]);
			Assert.Equal(2, ((SectionData)recorder.m_last[MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT]).GetPriceType());

			// Captured before the copy, so index 0 stays the original module when it is removed
			// below.
			PartCollection memory = ((SectionData)recorder.m_last[MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT]).GetParts();
			model.ProcessEvent(MenuCmdEvents.COPY_INSTALLED_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.MEMORY, (IPart)((IList)memory)[0])));
			Assert.Equal(2, ((SectionData)recorder.m_last[MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT]).GetParts().Count);
			Assert.Equal("$2,388.50", recorder.m_last[MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT]);
			model.ProcessEvent(MenuCmdEvents.REMOVE_INSTALLED_EVENT, model, Args(DataType.INSERT_DATA, new InsertData(SectionType.MEMORY, (IPart)((IList)memory)[0])));
			Assert.Single(((SectionData)recorder.m_last[MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT]).GetParts());
			Assert.Equal("$2,307.75", recorder.m_last[MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT]);

			// Cancel takes out what the configurator added and gives back what it took out: the blade has its three options again.
			model.DeleteAllAddedComponents();
			// GetTotal takes the price type as its argument, so the type set on the model does not
			// change this list-price total of 2,715.00.
			Assert.Equal(3, pConfig->GetObject().m_children.Count);
			Assert.Equal(2715.00, pConfig->GetObject().GetTotal(1), 2);
			ComponentObject.Delete(pConfig);
		}
	}
}
