/*
 * Turns the configurator's setting widgets into values on the configuration's settings table, and
 * answers each choice back to the view. RegisterOptionHandlers routes each incoming choice event
 * to a handler. The handler stores the value under the choice event's own id and then calls
 * Answer. Answer fires the matching update event with m_bApplying raised, so the widget's echo of
 * that answer is dropped. RAID, software and form-factor choices also swap their section's
 * installed part through ReplaceChoice and refresh the total. The Update* methods rebuild the
 * widgets from the stored settings, falling back to defaults or to what is installed.
 */
using System;
using System.Collections;
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.Controller;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.Model
{
	// The configurator's own sections: memory settings, RAID and storage, software, and the CTO form factor.
	// Each choice is kept on the configuration; the answer sets the widget.
	partial class ConfigModel
	{
		// Choice event, its answer, data type, default.
		private static readonly int[,] m_memorySettings = {
			{ MenuCmdEvents.SET_ADD_MEMORY_OPTION, MenuCmdEvents.UPDATE_MEMORY_OPTION_SELECTED, DataType.PROPERTY_MEMORY_OPTION, 0 },
			{ MenuCmdEvents.SET_ADD_MEMORY_PERFORMANCE, MenuCmdEvents.UPDATE_MEMORY_PERFORMANCE_SELECTED, DataType.PROPERTY_MEMORY_PERFORMANCE, 0 },
			{ MenuCmdEvents.SET_ADD_MEMORY_INTERLEAVING, MenuCmdEvents.UPDATE_MEMORY_INTERLEAVING_SELECTED, DataType.PROPERTY_MEMORY_INTERLEAVING, 0 } };

		// Choice event, its answer, the section the check box stands for.
		private static readonly int[,] m_storageSettings = {
			{ MenuCmdEvents.SET_ADD_INTERNAL_STORAGE_EVENT, MenuCmdEvents.INTERNAL_STORAGE_SELECTED_EVENT, (int)SectionType.INTERNAL_STORAGE },
			{ MenuCmdEvents.SET_ADD_EXTERNAL_STORAGE_EVENT, MenuCmdEvents.EXTERNAL_STORAGE_SELECTED_EVENT, (int)SectionType.EXTERNAL_STORAGE },
			{ MenuCmdEvents.SET_ADD_FC_STORAGE_EVENT, MenuCmdEvents.UPDATE_FC_STORAGE_SELECTED_EVENT, (int)SectionType.FC_STORAGE },
			{ MenuCmdEvents.SET_ADD_BC_STORAGE_EVENT, MenuCmdEvents.UPDATE_BC_STORAGE_SELECTED_EVENT, (int)SectionType.BC_EXPANSION },
			{ MenuCmdEvents.SET_ADD_INTERNAL_TAPE_EVENT, MenuCmdEvents.INTERNAL_TAPE_SELECTED_EVENT, (int)SectionType.INTERNAL_TAPE },
			{ MenuCmdEvents.SET_ADD_EXTERNAL_TAPE_EVENT, MenuCmdEvents.EXTERNAL_TAPE_SELECTED_EVENT, (int)SectionType.EXTERNAL_TAPE } };

		/// <summary>
		/// The software choice that means none. UpdateSoftwareSettings checks only the next two
		/// choice numbers, 2 and 3, against parts, and shows this one when nothing is stored.
		/// </summary>
		private const int SOFTWARE_NONE = 1;

		// While the model's answers are applied, the widgets' echoes are not new choices.
		private bool m_bApplying;

		private void RegisterOptionHandlers()
		{
			for (int i = 0; i < m_memorySettings.GetLength(0); i++)
				RegisterHandler(m_memorySettings[i, 0], new EventProcessor(On_SetMemorySetting));
			for (int i = 0; i < m_storageSettings.GetLength(0); i++)
			{
				// The loop variable is copied so each anonymous handler keeps its own row. A for
				// loop shares one variable, so capturing i itself would give every handler the
				// final value, 6, which is past the table's end.
				int index = i;
				RegisterHandler(m_storageSettings[i, 0], delegate(IMVCComponent source, MVCArgs args) { On_SetStorage(index, args); });
			}
			RegisterHandler(MenuCmdEvents.SET_RAID_TYPE_EVENT, new EventProcessor(On_SetRaidType));
			RegisterHandler(MenuCmdEvents.SET_ADD_SOFTWARE_OPTION, new EventProcessor(On_SetSoftwareOption));
			RegisterHandler(CTOSelectorCtr.GET_FORMFACTOR, new EventProcessor(On_GetFormFactor));
			RegisterHandler(CTOSelectorCtr.FORMFACTOR_SELECTED, new EventProcessor(On_FormFactorSelected));
		}

		private unsafe Hashtable GetSettings()
		{
			return m_pConfigComponent->GetObject().m_settings;
		}

		/// <summary>
		/// Fires the answer inbound to the view. The flag is raised around the call because a
		/// widget set by it may fire its choice event back during the call, and every handler here
		/// except the form-factor one returns early on that flag.
		/// </summary>
		private void Answer(int eventType, int dataType, object data)
		{
			m_bApplying = true;
			FireEvent(eventType, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, dataType, data));
			m_bApplying = false;
		}

		protected void On_SetMemorySetting(IMVCComponent source, MVCArgs args)
		{
			if (m_bApplying)
				return;
			// The row is found by the data type the widget sends, not by the event. The value is
			// then stored under that row's choice event id.
			int i = FindMemoryByType(args.GetDataType());
			GetSettings()[m_memorySettings[i, 0]] = Convert.ToInt32(args.GetData());
			// Reads back what was stored, so the widget gets the converted int. For example, a
			// string "2" comes back as 2.
			Answer(m_memorySettings[i, 1], m_memorySettings[i, 2], GetSettings()[m_memorySettings[i, 0]]);
		}

		/// <summary>
		/// Linear search of the table's third column. The data type must be one of the three rows'
		/// types, because the loop stops only on a match.
		/// </summary>
		private int FindMemoryByType(int dataType)
		{
			int i = 0;
			while (m_memorySettings[i, 2] != dataType)
				i++;
			return i;
		}

		protected void UpdateMemorySettings()
		{
			// A setting never chosen shows the table's default of 0.
			for (int i = 0; i < m_memorySettings.GetLength(0); i++)
				Answer(m_memorySettings[i, 1], m_memorySettings[i, 2], GetSettings().ContainsKey(m_memorySettings[i, 0]) ? GetSettings()[m_memorySettings[i, 0]] : m_memorySettings[i, 3]);
		}

		// A storage check box: the choice, and the section tab that follows it; a hidden section keeps no part.
		protected unsafe void On_SetStorage(int i, MVCArgs args)
		{
			if (m_bApplying)
				return;
			GetSettings()[m_storageSettings[i, 0]] = Convert.ToBoolean(args.GetData());
			Answer(m_storageSettings[i, 1], DataType.PROPERTY_BOOL, GetSettings()[m_storageSettings[i, 0]]);
			// The tab follows the box at once. ShowSection sends nothing for a section the model
			// does not have.
			ShowSection((SectionType)m_storageSettings[i, 2], (bool)GetSettings()[m_storageSettings[i, 0]]);
			// Clearing the box takes out every installed part of that section, so a hidden tab
			// holds no priced parts. Parts this configurator added are freed, and the others are
			// kept for Cancel.
			if (!(bool)GetSettings()[m_storageSettings[i, 0]] && GetModelSections().Contains((SectionType)m_storageSettings[i, 2]))
			{
				foreach (IPart part in GetSectionParts((SectionType)m_storageSettings[i, 2]))
					TakeOut(part.GetComponent());
				UpdateTotal();
			}
		}

		/// <summary>
		/// A box never touched counts as ticked when its section already holds parts, so an
		/// existing configuration opens with those storage tabs shown.
		/// </summary>
		private bool IsStorageSelected(int i)
		{
			if (GetSettings().ContainsKey(m_storageSettings[i, 0]))
				return (bool)GetSettings()[m_storageSettings[i, 0]];
			return GetSectionParts((SectionType)m_storageSettings[i, 2]).Count > 0;
		}

		// Hides the tabs of the storage sections whose box is cleared; only the configuration's own RAID page has the boxes.
		public void UpdateStorageSections()
		{
			// Models without a RAID section have no storage boxes, so their tabs are left as they
			// are.
			if (!GetModelSections().Contains(SectionType.RAID))
				return;
			for (int i = 0; i < m_storageSettings.GetLength(0); i++)
				ShowSection((SectionType)m_storageSettings[i, 2], IsStorageSelected(i));
		}

		private void ShowSection(SectionType section, bool bShow)
		{
			if (GetModelSections().Contains(section))
				Answer(bShow ? MenuCmdEvents.SHOW_SECTION_EVENT : MenuCmdEvents.HIDE_SECTION_EVENT, DataType.PROPERTY_STRING, GetSectionName(section));
		}

		/// <summary>
		/// Builds the tab caption from the enum name. For example, INTERNAL_STORAGE becomes
		/// "internal storage" and then "Internal storage".
		/// </summary>
		public static string GetSectionName(SectionType section)
		{
			string name = section.ToString().Replace('_', ' ').ToLower();
			return char.ToUpper(name[0]) + name.Substring(1);
		}

		// The RAID types are the model's RAID options; the chosen one is installed.
		protected unsafe void UpdateRaidSettings()
		{
			ArrayList raidTypes = new ArrayList();
			// Entry 0, None, comes first. It matches both the stored default and ReplaceChoice's
			// reading of 0 as no part.
			raidTypes.Add(new RaidData(0, "None"));
			foreach (TemplatePart part in GetOrderable(SectionType.RAID))
				raidTypes.Add(new RaidData(part.get_ID(), part.get_Description()));
			// The RAID type is stored under the SET_RAID_TYPE_EVENT id itself, and is 0 when never
			// chosen.
			object raidType = GetSettings().ContainsKey(MenuCmdEvents.SET_RAID_TYPE_EVENT) ? GetSettings()[MenuCmdEvents.SET_RAID_TYPE_EVENT] : 0;
			Answer(MenuCmdEvents.UPDATE_RAID_LIST_EVENT, DataType.DATA_COLLECTION, raidTypes);
			Answer(MenuCmdEvents.UPDATE_RAID_TYPE_SELECTED_EVENT, DataType.DATA_COLLECTION, raidType);
			// The storage boxes sit on the RAID page, so they are refreshed with it.
			for (int i = 0; i < m_storageSettings.GetLength(0); i++)
				Answer(m_storageSettings[i, 1], DataType.PROPERTY_BOOL, IsStorageSelected(i));
		}

		protected void On_SetRaidType(IMVCComponent source, MVCArgs args)
		{
			if (m_bApplying)
				return;
			int raidType = Convert.ToInt32(args.GetData());
			GetSettings()[MenuCmdEvents.SET_RAID_TYPE_EVENT] = raidType;
			// The chosen value is a template id from the list. The old RAID part is taken out
			// before the new one is installed.
			ReplaceChoice(SectionType.RAID, raidType);
			Answer(MenuCmdEvents.UPDATE_RAID_TYPE_SELECTED_EVENT, DataType.DATA_COLLECTION, raidType);
			UpdateTotal();
		}

		// Takes out the section's installed part and installs the template with that id (none for 0).
		private unsafe void ReplaceChoice(SectionType section, int templateId)
		{
			foreach (IPart part in GetSectionParts(section))
				TakeOut(part.GetComponent());
			// The new part goes under the selected component and is recorded as added, so Cancel
			// or a later replacement frees it.
			if (templateId != 0)
				AddComponent(m_pSelectedComponent, ComponentObject.Create(Module.GetDatabase()->GetObject().FindTemplate(templateId), 1));
		}

		private unsafe PartCollection GetOrderable(SectionType section)
		{
			PartCollection orderable = new PartCollection();
			// Scans every template in the database. A non-model template of the section is
			// orderable when any space-separated word of the model's m_sFamily passes its
			// IsInFamily.
			foreach (IntPtr pTemplate in Module.GetDatabase()->GetObject().m_templates)
			{
				TComponentObject template = ((CTComponent*)pTemplate)->GetObject();
				if (!template.m_bModel && template.m_section == section && Array.Exists(GetModel().m_sFamily.Split(' '), template.IsInFamily))
					orderable.Add((CTComponent*)pTemplate);
			}
			return orderable;
		}

		// Software deployment: none, Remote Deployment Manager or Altiris; a choice the model offers no part for is disabled.
		protected unsafe void UpdateSoftwareSettings()
		{
			// Choices 2 and 3 are checked in turn. A choice with no matching software template for
			// this model is disabled.
			for (int choice = SOFTWARE_NONE + 1; choice <= SOFTWARE_NONE + 2; choice++)
			{
				if (FindChoice(choice) == 0)
					Answer(MenuCmdEvents.DISABLE_SOFTWARE_OPTION, DataType.PROPERTY_INT, choice);
			}
			Answer(MenuCmdEvents.UPDATE_SOFTWARE_OPTION_SELECTED, DataType.PROPERTY_INT, GetSettings().ContainsKey(MenuCmdEvents.SET_ADD_SOFTWARE_OPTION) ? GetSettings()[MenuCmdEvents.SET_ADD_SOFTWARE_OPTION] : SOFTWARE_NONE);
		}

		private unsafe int FindChoice(int choice)
		{
			// Returns the id of the first orderable software template whose m_nChoice matches, or
			// 0. ReplaceChoice reads 0 as no part, so choosing none only takes the old part out
			// unless some template carries choice 1.
			foreach (TemplatePart part in GetOrderable(SectionType.SOFTWARE))
			{
				if (part.GetTComponent()->GetObject().m_nChoice == choice)
					return part.get_ID();
			}
			return 0;
		}

		protected void On_SetSoftwareOption(IMVCComponent source, MVCArgs args)
		{
			if (m_bApplying)
				return;
			int choice = Convert.ToInt32(args.GetData());
			GetSettings()[MenuCmdEvents.SET_ADD_SOFTWARE_OPTION] = choice;
			ReplaceChoice(SectionType.SOFTWARE, FindChoice(choice));
			Answer(MenuCmdEvents.UPDATE_SOFTWARE_OPTION_SELECTED, DataType.PROPERTY_INT, choice);
			UpdateTotal();
		}

		// The CTO model's form factors.
		protected void UpdateCTO()
		{
			// The form factors are the CTO section's orderable templates, sent as a part list
			// priced at the current price type.
			SectionData formFactors = new SectionData(SectionType.CTO);
			formFactors.SetParts(GetOrderable(SectionType.CTO));
			formFactors.SetPriceType(m_priceType);
			FireEvent(CTOSelectorCtr.UPDATE_FORMFACTOR, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.SECTION_DATA_PARTS, formFactors));
		}

		protected void On_FormFactorSelected(IMVCComponent source, MVCArgs args)
		{
			// The selected template id replaces the section's part and is kept under the
			// FORMFACTOR_SELECTED id.
			int id = Convert.ToInt32(args.GetData());
			ReplaceChoice(SectionType.CTO, id);
			GetSettings()[CTOSelectorCtr.FORMFACTOR_SELECTED] = id;
			UpdateTotal();
		}
	}
}
