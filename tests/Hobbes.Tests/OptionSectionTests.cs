/*
 * Builds a ConfigModel for a catalog model and joins it to an option controller and widget through
 * MVC. The tests check two directions: widget choices land in the configuration's m_settings and
 * child parts, and UPDATE_SECTION_EVENT pushes the kept settings back into the widgets. They also
 * cover hiding sections and storage tabs, DeleteAllAddedComponents undoing an edit, and the
 * new-CTO dialogs driven from the main frame. Controllers are initialized and register their
 * events before MVC joins them, and the tests delete the configurations they create.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using DRARATEC.Domain.Component;
using DRARATEC.Infrastructure.Base;
using DRARATEC.Presentation.Services.Controller;
using DRARATEC.Presentation.Services.Model;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Presentation.Services.Widget;
using DRARATEC.Presentation.Views.Windows;
using DRARATEC.Services.Database;

namespace Hobbes.Tests
{
	public unsafe class OptionSectionTests
	{
		/// <summary>
		/// Passes a new Recorder to the shared builder and hands back the configuration pointer
		/// through out.
		/// </summary>
		private static ConfigModel NewModel(string partNumber, out IComponent* pConfig)
		{
			return ConfigurationTests.NewModel(partNumber, new Recorder(), out pConfig);
		}

		/// <summary>
		/// Sends the section as an incoming SECTION_TYPE event, as happens when a page is shown
		/// again.
		/// </summary>
		private static void ShowSection(ConfigModel model, SectionType section)
		{
			model.ProcessEvent(MenuCmdEvents.UPDATE_SECTION_EVENT, model, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.SECTION_TYPE, section));
		}

		/// <summary>
		/// Looks only at the configuration's direct children, matching by their template's part
		/// number.
		/// </summary>
		private static bool HasPart(IComponent* pConfig, string partNumber)
		{
			foreach (IntPtr pChild in pConfig->GetObject().m_children)
				if (((IComponent*)pChild)->GetObject().GetTemplate().m_sPartNumber == partNumber)
					return true;
			return false;
		}

		[Fact]
		public void MemoryChoiceGoesToTheModelAndBackToTheWidget()
		{
			IComponent* pConfig;
			ConfigModel model = NewModel("CT-400", out pConfig);
			MemoryOptionCtr memoryCtr = new MemoryOptionCtr();
			memoryCtr.Initialize();
			memoryCtr.RegisterEvents();
			MemoryW memory = new MemoryW();
			// The MVC object is not kept; the test relies only on what its constructor connects.
			new MVC(model, memory, memoryCtr);

			// Checking a radio button raises CheckedChanged, which carries the choice through the
			// controller into m_settings.
			FindAPartTests.Field<RadioButton>(memory, "m_memoryOptionMirroringRadio").Checked = true;
			FindAPartTests.Field<RadioButton>(memory, "m_memoryFourWayInterleaveRadio").Checked = true;
			Assert.Equal((int)MemoryOptionEntry.MIRRORING_ENTRY, pConfig->GetObject().m_settings[MenuCmdEvents.SET_ADD_MEMORY_OPTION]);
			Assert.Equal((int)MemoryInterleavingEntry.FOUR_WAY_ENTRY, pConfig->GetObject().m_settings[MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING]);

			// Shown again (Back and Next), the section gives the widget the kept choices.
			FindAPartTests.Field<RadioButton>(memory, "m_memoryOptionNoneRadio").Checked = true;
			// The setting is overwritten directly, so the widget can only show Hot spare by
			// reading it back from the model.
			pConfig->GetObject().m_settings[MenuCmdEvents.SET_ADD_MEMORY_OPTION] = (int)MemoryOptionEntry.HOT_SPARE_ENTRY;
			ShowSection(model, SectionType.MEMORY_SETTINGS);
			Assert.True(FindAPartTests.Field<RadioButton>(memory, "m_memoryOptionHotSpareRadio").Checked);
			Assert.True(FindAPartTests.Field<RadioButton>(memory, "m_memoryFourWayInterleaveRadio").Checked);

			// A section hidden before the page is shown gives its place to the next one.
			new Form().Controls.Add(memory);
			memory.HideMemorySection(MemorySection.MEMORY_OPTION_SECTION);
			Assert.Equal(4, FindAPartTests.Field<GroupBox>(memory, "m_groupBoxMemoryInterleaving").Left);
			ComponentObject.Delete(pConfig);
		}

		[Fact]
		public void RaidTypeInstallsItsControllerAndStorageTabsFollowTheirBoxes()
		{
			IComponent* pConfig;
			ConfigModel model = NewModel("CT-400", out pConfig);
			RaidCtr raidCtr = new RaidCtr();
			raidCtr.Initialize();
			raidCtr.RegisterEvents();
			RaidW raid = new RaidW();
			new MVC(model, raid, raidCtr);
			// Four tab pages are added, and each one's TabIndex is its position when added.
			TabControlW tabs = new TabControlW();
			TabControlCtr tabCtr = new TabControlCtr();
			tabCtr.Initialize();
			new MVC(model, tabs, tabCtr);
			foreach (string name in new[] { "Raid", "External storage", "Fc storage", "Summary" })
			{
				TabPageW page = new TabPageW();
				page.SetName(name);
				page.TabIndex = tabs.TabPages.Count;
				tabs.TabPages.Add(page);
			}
			using (Form form = new Form())
			{
				form.Controls.Add(tabs);
				form.Controls.Add(raid);
				// A section hidden before the page is shown gives its place to the next one.
				raid.HideRaidSection(RaidSection.TAPE_DRIVE);
				form.Show();
				// The tape box is hidden before the form is shown, so the PCI box moves up to sit
				// 8 pixels right of the disk box.
				Assert.Equal(FindAPartTests.Field<GroupBox>(raid, "m_groupBoxDiskStorage").Right + 8, FindAPartTests.Field<GroupBox>(raid, "m_groupBoxPCIOption").Left);
				// For this model only two of the four pages stay.
				model.UpdateStorageSections();
				Assert.Equal(2, tabs.TabPages.Count);

				ShowSection(model, SectionType.RAID);
				ComboBox raidTypes = FindAPartTests.Field<ComboBox>(raid, "m_internalStorageRaidCombo");
				Assert.Equal(3, raidTypes.Items.Count);
				// An empty list hides the RAID types, the next one shows them again.
				raid.ProcessEvent(MenuCmdEvents.UPDATE_RAID_LIST_EVENT, model, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.DATA_COLLECTION, new System.Collections.ArrayList()));
				Assert.False(raidTypes.Visible);
				ShowSection(model, SectionType.RAID);
				Assert.True(raidTypes.Visible);
				Assert.True(FindAPartTests.Field<CheckBox>(raid, "m_internalStorageCheck").Checked);
				// Index 1 installs RAID-CTL5, and index 2 replaces it with RAID-CTL1.
				raidTypes.SelectedIndex = 1;
				Assert.True(HasPart(pConfig, "RAID-CTL5"));
				raidTypes.SelectedIndex = 2;
				Assert.True(HasPart(pConfig, "RAID-CTL1") && !HasPart(pConfig, "RAID-CTL5"));

				CheckBox external = FindAPartTests.Field<CheckBox>(raid, "m_externalStorageCheck");
				// Checking the external box puts its tab back between Raid and Summary.
				external.Checked = true;
				Assert.Equal("Raid External storage Summary", TabNames(tabs));
				model.ProcessEvent(MenuCmdEvents.INSERT_ORDERABLE_EVENT, model, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.INSERT_DATA, new InsertData(SectionType.EXTERNAL_STORAGE, new TemplatePart(CatalogTests.FindByPartNumber("EXP-D24")))));
				// A hidden section keeps no part.
				external.Checked = false;
				Assert.Equal("Raid Summary", TabNames(tabs));
				Assert.False(HasPart(pConfig, "EXP-D24"));

				// Shown again, the section keeps the RAID type.
				ShowSection(model, SectionType.RAID);
				// The combo's SelectedValue is the m_nID of RAID-CTL1's catalog template.
				Assert.Equal(HasId("RAID-CTL1"), raidTypes.SelectedValue);

				// A part that was there before is given back by Cancel, with the choices.
				FindAPartTests.Field<CheckBox>(raid, "m_internalStorageCheck").Checked = false;
				Assert.False(HasPart(pConfig, "HDD-500"));
				model.DeleteAllAddedComponents();
				Assert.True(HasPart(pConfig, "HDD-500") && !HasPart(pConfig, "RAID-CTL1"));
				Assert.Empty(pConfig->GetObject().m_settings);
			}
			ComponentObject.Delete(pConfig);
		}

		private static int HasId(string partNumber)
		{
			return CatalogTests.FindByPartNumber(partNumber)->GetObject().m_nID;
		}

		/// <summary>
		/// Joins the page texts with single spaces; it gives "" when there are no pages.
		/// </summary>
		internal static string TabNames(TabControl tabs)
		{
			string names = "";
			foreach (TabPage page in tabs.TabPages)
				names += (names == "" ? "" : " ") + page.Text;
			return names;
		}

		[Fact]
		public void SoftwareChoiceAddsAndReplacesItsPart()
		{
			IComponent* pConfig;
			ConfigModel model = NewModel("CR-100", out pConfig);
			SoftwareOptionCtr softwareCtr = new SoftwareOptionCtr();
			softwareCtr.Initialize();
			softwareCtr.RegisterEvents();
			SoftwareOptionW software = new SoftwareOptionW();
			new MVC(model, software, softwareCtr);
			ShowSection(model, SectionType.SOFTWARE);
			Assert.True(FindAPartTests.Field<RadioButton>(software, "m_softwareOptionNoneRadio").Checked);

			FindAPartTests.Field<RadioButton>(software, "m_softwareOptionRDMRadio").Checked = true;
			Assert.True(HasPart(pConfig, "SW-RDM"));
			FindAPartTests.Field<RadioButton>(software, "m_softwareOptionAltirisRadio").Checked = true;
			Assert.True(HasPart(pConfig, "SW-ALT") && !HasPart(pConfig, "SW-RDM"));

			// Edit, None, Cancel: the configuration has Altiris and its part again.
			ConfigModel edit = new ConfigModel();
			edit.SetConfigComponent(pConfig);
			edit.ProcessEvent(MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, edit, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PROPERTY_INT, 1));
			Assert.False(HasPart(pConfig, "SW-ALT"));
			edit.DeleteAllAddedComponents();
			Assert.True(HasPart(pConfig, "SW-ALT"));
			Assert.Equal(3, (int)pConfig->GetObject().m_settings[MenuCmdEvents.SET_ADD_SOFTWARE_OPTION]);

			FindAPartTests.Field<RadioButton>(software, "m_softwareOptionNoneRadio").Checked = true;
			Assert.False(HasPart(pConfig, "SW-ALT"));
			ComponentObject.Delete(pConfig);

			// The blade's family has no deployment part: both choices are disabled.
			ConfigModel blade = NewModel("HB-10", out pConfig);
			SoftwareOptionCtr bladeCtr = new SoftwareOptionCtr();
			bladeCtr.RegisterEvents();
			SoftwareOptionW bladeSoftware = new SoftwareOptionW();
			new MVC(blade, bladeSoftware, bladeCtr);
			ShowSection(blade, SectionType.SOFTWARE);
			Assert.False(FindAPartTests.Field<RadioButton>(bladeSoftware, "m_softwareOptionRDMRadio").Enabled);
			Assert.False(FindAPartTests.Field<RadioButton>(bladeSoftware, "m_softwareOptionAltirisRadio").Enabled);
			ComponentObject.Delete(pConfig);
		}

		/// <summary>
		/// Hands a call to the main frame's private new-CTO handler to
		/// ConfigurationTests.RunDialogs, together with the steps that drive the forms.
		/// </summary>
		private static void RunNewCTOConfiguration(params Action<Form>[] steps)
		{
			ConfigurationTests.RunDialogs(delegate
			{
				using (CMainFrame frame = new CMainFrame())
					typeof(CMainFrame).GetMethod("OnNewCTOConfiguration_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frame, new object[] { null, null });
			}, steps);
		}

		[Fact]
		public void CTOFormFactorThenConfigureThenAddOrCancel()
		{
			DocumentObject doc = Utility.GetDoc()->GetObject();
			int before = doc.m_configurations.Count;
			RunNewCTOConfiguration(
				delegate(Form select)
				{
					// The selector lists three form factors; index 1 is the one whose
					// configuration gets CTO-RCK2.
					ComboBox formFactors = ConfigurationTests.Find<ComboBox>(ConfigurationTests.Find<CTOSelectorW>(select));
					Assert.Equal(3, formFactors.Items.Count);
					formFactors.SelectedIndex = 1;
					ConfigurationTests.Click(select, ButtonTypes.CONFIGURE_BUTTON);
				},
				delegate(Form wizard)
				{
					// The RAID page has the boxes of the model's own storage sections: internal storage only.
					RaidW raid = ConfigurationTests.Find<RaidW>(wizard);
					// The RAID widget's grandparent is its tab page, which has to be selected
					// before the visibility checks.
					ConfigurationTests.Find<TabControlW>(wizard).SelectedTab = (TabPage)raid.Parent.Parent;
					Assert.True(FindAPartTests.Field<CheckBox>(raid, "m_internalStorageCheck").Visible);
					foreach (string box in new[] { "m_externalStorageCheck", "m_fCCheck", "m_tapeCheck", "m_bcExpansionCheck" })
						Assert.False(FindAPartTests.Field<CheckBox>(raid, box).Visible);
					ConfigurationTests.Click(wizard, ButtonTypes.EXIT_BUTTON);
				});
			Assert.Equal(before + 1, doc.m_configurations.Count);
			// The added configuration is the one at the old count, which is where EXIT appended
			// it.
			IComponent* pConfig = (IComponent*)(IntPtr)doc.m_configurations[before];
			Assert.True(HasPart(pConfig, "CTO-RCK2"));
			Module.DestroyConfiguration(Utility.GetDoc(), pConfig);

			// Cancelling the selector adds no configuration.
			RunNewCTOConfiguration(delegate(Form select) { ConfigurationTests.Click(select, ButtonTypes.CANCEL_BUTTON); });
			Assert.Equal(before, doc.m_configurations.Count);
		}
	}
}
