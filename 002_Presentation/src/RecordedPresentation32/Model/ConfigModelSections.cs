/*
 * Holds one configuration's editing session. Initialize registers the view's events,
 * SetConfigComponent snapshots the settings and name, and every part change goes through
 * AddComponent or TakeOut. Routing changes that way lets DeleteAllAddedComponents roll everything
 * back on Cancel. Section events from the view rebuild that section's orderable list, installed
 * parts, limit text and price summary, and send them back as inbound events. The many Update*Data,
 * *AddInfo and *InstalledInfo methods each forward one section to those shared builders.
 * Validation counts installed quantities against the model's section limits and against each
 * template's maximum.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using DRARATEC.Domain.Component;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Services.Database;

namespace DRARATEC.Presentation.Services.Model
{
	// The configurator's model: the configuration being configured, its sections, their limits and prices.
	partial class ConfigModel
	{
		/// <summary>
		/// Path of the generated blank picture. It is made once per process and reused for every
		/// missing picture.
		/// </summary>
		private static string m_sBlankPicture;

		// What the configurator took out of the configuration, and its choices and name as they were: Cancel gives them back.
		private ArrayList m_removedComponents = new ArrayList();
		/// <summary>
		/// A copy of the configuration's settings, taken when the configuration is set, so that the
		/// option handlers' writes can be undone.
		/// </summary>
		private Hashtable m_savedSettings;
		private string m_sSavedName;

		public void Initialize()
		{
			// Creates the added-components list that AddComponent and TakeOut rely on, so this
			// must run before any part is added or taken out.
			m_pModelImpl = new ModelImpl();
			m_orderableHash = new Hashtable();
			m_installedHash = new Hashtable();
			unsafe
			{
				m_priceType = Utility.GetDoc()->GetObject().m_priceType;
				// The added-components list is an ArrayList of component pointers allocated
				// through Module, and Destroy releases it.
				m_AdditionalComponentList = (AE*)Module.NewObject(new ArrayList());
			}
			RegisterHandler(MenuCmdEvents.UPDATE_SECTION_EVENT, new EventProcessor(On_UpdateSection));
			RegisterHandler(MenuCmdEvents.INSERT_ORDERABLE_EVENT, new EventProcessor(On_InsertOrderable));
			RegisterHandler(MenuCmdEvents.REMOVE_INSTALLED_EVENT, new EventProcessor(On_RemoveInstalled));
			RegisterHandler(MenuCmdEvents.COPY_INSTALLED_EVENT, new EventProcessor(On_CopyInstalled));
			RegisterHandler(MenuCmdEvents.COMPONENT_STATUS_CHANGED_EVENT, new EventProcessor(On_ComponentStatusChanged));
			// A sub-configuration closed: the shown section and the total follow it.
			RegisterHandler(MenuCmdEvents.CONFIG_CHANGED_EVENT, new EventProcessor(On_ComponentStatusChanged));
			RegisterHandler(MenuCmdEvents.VALIDATE_SECTION_EVENT, new EventProcessor(On_ValidateSection));
			RegisterHandler(MenuCmdEvents.SET_PRICE_TYPE_EVENT, new EventProcessor(On_SetPriceType));
			RegisterHandler(MenuCmdEvents.GET_PRICE_TYPE_EVENT, new EventProcessor(On_GetPriceType));
			RegisterHandler(MenuCmdEvents.SUMMARY_CONFIGNAME_CHANGED_EVENT, new EventProcessor(On_ConfigNameChanged));
			RegisterHandler(MenuCmdEvents.EXIT_EVENT, new EventProcessor(On_Exit));
			RegisterOptionHandlers();
		}

		public unsafe void Destroy()
		{
			// Releases only the list, not the components it names. A second call does nothing,
			// because the pointer is nulled.
			if (m_AdditionalComponentList != null)
				Module.DeleteObject(m_AdditionalComponentList);
			m_AdditionalComponentList = null;
		}

		public unsafe void SetConfigComponent(IComponent* pConfigComponent)
		{
			// The configured and the selected component both start as the configuration itself.
			// The settings are cloned, so later writes to the live table leave the snapshot as it
			// was.
			m_pConfigComponent = pConfigComponent;
			m_pSelectedComponent = pConfigComponent;
			m_savedSettings = (Hashtable)pConfigComponent->GetObject().m_settings.Clone();
			m_sSavedName = pConfigComponent->GetObject().m_sName;
		}

		// Takes out again what this configurator added, and gives back what it took out, the choices and the name.
		public unsafe void DeleteAllAddedComponents()
		{
			// Added components are deleted from the document first. Then each removed one is
			// appended back to its parent's children, at the end rather than at its old position.
			foreach (IntPtr pComponent in m_AdditionalComponentList->GetObject())
				Utility.GetDoc()->DelComponent((IComponent*)pComponent);
			m_AdditionalComponentList->GetObject().Clear();
			foreach (IntPtr pComponent in m_removedComponents)
				((IComponent*)pComponent)->GetObject().m_pParent->GetObject().m_children.Add(pComponent);
			m_removedComponents.Clear();
			// A fresh clone is restored, so the snapshot stays intact for a later Cancel.
			m_pConfigComponent->GetObject().m_settings = (Hashtable)m_savedSettings.Clone();
			m_pConfigComponent->GetObject().m_sName = m_sSavedName;
		}

		// An item this configurator added is freed; one that was there is kept for Cancel.
		private unsafe void TakeOut(IComponent* pComponent)
		{
			// An item is either on the added list or was there before. Added ones are deleted for
			// good, while the others are only unlinked from their parent and remembered.
			if (m_AdditionalComponentList->GetObject().Contains((IntPtr)pComponent))
			{
				m_AdditionalComponentList->GetObject().Remove((IntPtr)pComponent);
				Utility.GetDoc()->DelComponent(pComponent);
				return;
			}
			pComponent->GetObject().m_pParent->GetObject().m_children.Remove((IntPtr)pComponent);
			m_removedComponents.Add((IntPtr)pComponent);
		}

		protected void On_UpdateSection(IMVCComponent source, MVCArgs args)
		{
			// The section type arrives as the event data and becomes the shown section.
			m_SelectedSection = (SectionType)args.GetData();
			UpdateData(m_SelectedSection);
		}

		protected unsafe void On_InsertOrderable(IMVCComponent source, MVCArgs args)
		{
			InsertData data = (InsertData)args.GetData();
			TemplatePart part = (TemplatePart)data.GetPart();
			// One unit of the template goes under the selected component and is tracked as added.
			AddComponent(m_pSelectedComponent, ComponentObject.Create(part.GetTComponent(), 1));
			UpdateData(data.GetSectionType());
		}

		protected unsafe void On_RemoveInstalled(IMVCComponent source, MVCArgs args)
		{
			InsertData data = (InsertData)args.GetData();
			TakeOut(data.GetPart().GetComponent());
			UpdateData(data.GetSectionType());
		}

		protected unsafe void On_CopyInstalled(IMVCComponent source, MVCArgs args)
		{
			InsertData data = (InsertData)args.GetData();
			IComponent* pComponent = data.GetPart().GetComponent();
			// The copy is placed beside the original, under the same parent, and counts as added,
			// so Cancel deletes it.
			AddComponent(pComponent->GetObject().m_pParent, ComponentObject.Copy(pComponent));
			UpdateData(data.GetSectionType());
		}

		private unsafe void AddComponent(IComponent* pParent, IComponent* pComponent)
		{
			pParent->GetObject().AddChild(pComponent);
			m_AdditionalComponentList->GetObject().Add((IntPtr)pComponent);
		}

		// A section may hold no more items than the model gives it, and an option no more than its maximum.
		protected void On_ValidateSection(IMVCComponent source, MVCArgs args)
		{
			ValidateData data = (ValidateData)args.GetData();
			ArrayList messages = new ArrayList();
			// Only the model's sections are checked, and ALL checks each of them.
			foreach (SectionType section in GetModelSections())
			{
				if (data.GetSectionType() == SectionType.ALL || data.GetSectionType() == section)
					CheckSection(section, messages);
			}
			// Any message cancels what the view is validating. The message list is sent even when
			// it is empty.
			data.SetCancel(messages.Count > 0);
			MVCArgs messageArgs = new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.DATA_COLLECTION, messages);
			FireEvent(MenuCmdEvents.MESSAGES_UPDATE_EVENT, this, messageArgs);
		}

		private unsafe void CheckSection(SectionType section, ArrayList messages)
		{
			PartCollection installed = GetSectionParts(section);
			int limit = GetSectionLimit(section);
			// Quantities are summed, not part counts. For example, two parts of quantity 3 against
			// a limit of 4 give 6 items and one message. A limit of 0 means no limit.
			int nItems = 0;
			foreach (IPart part in installed)
				nItems += part.GetComponent()->GetObject().m_nQuantity;
			if (limit > 0 && nItems > limit)
				messages.Add(section + ": " + nItems + " items installed, the model takes at most " + limit + ".");
			Hashtable counts = new Hashtable();
			foreach (IPart part in installed)
			{
				TComponentObject template = part.GetComponent()->GetObject().GetTemplate();
				int nBefore = counts.ContainsKey(template) ? (int)counts[template] : 0;
				counts[template] = nBefore + part.GetComponent()->GetObject().m_nQuantity;
				// Each template is reported once, on the part that first takes its running total
				// past the maximum. With a maximum of 2 and parts of quantity 1, 2 and 1, the
				// totals are 1, 3 and 4, and only the part reaching 3 is reported, since its
				// nBefore is 1.
				if (template.m_nMaxQty > 0 && nBefore <= template.m_nMaxQty && (int)counts[template] > template.m_nMaxQty)
					messages.Add(template.m_sPartNumber + ": at most " + template.m_nMaxQty + " may be installed.");
			}
		}

		protected unsafe void On_GetPriceType(IMVCComponent source, MVCArgs args)
		{
			// The list just loaded echoes its first price type back: the configuration's own is selected after it.
			int priceType = m_priceType;
			ArrayList prices = new ArrayList(Module.GetDatabase()->GetObject().m_priceTypes);
			FireEvent(MenuCmdEvents.UPDATE_PRICE_TYPE_LIST_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PRICE_DATA, prices));
			// Only a price type equal to the configuration's is selected. Nothing is selected if
			// that type is missing from the list.
			foreach (PriceData price in prices)
			{
				if (price.Type == priceType)
					FireEvent(MenuCmdEvents.UPDATE_SELECTED_PRICE_TYPE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PRICE_DATA, price));
			}
		}

		protected unsafe void On_ConfigNameChanged(IMVCComponent source, MVCArgs args)
		{
			// The new name goes straight onto the configuration, and DeleteAllAddedComponents
			// restores the saved one on Cancel.
			m_pConfigComponent->GetObject().m_sName = (string)args.GetData();
		}

		private unsafe TComponentObject GetModel()
		{
			// The model is the configuration's own template. Its sections, limits, family and info
			// drive this class.
			return m_pConfigComponent->GetObject().GetTemplate();
		}

		public unsafe ArrayList GetModelSections()
		{
			return GetModel().m_sections;
		}

		private int GetSectionLimit(SectionType section)
		{
			// A section with no entry has limit 0, which this class everywhere reads as no limit.
			return GetModel().m_sectionLimits.ContainsKey(section) ? (int)GetModel().m_sectionLimits[section] : 0;
		}

		protected void GetInstalledFamArrayList(ArrayList families, SectionType section)
		{
			// The only family added is the section itself.
			families.Add(section);
		}

		private unsafe PartCollection GetSectionParts(SectionType section)
		{
			ArrayList families = new ArrayList();
			PartCollection installed = new PartCollection();
			GetInstalledFamArrayList(families, section);
			// Installed parts are looked up under the selected component, by a one-element family
			// list holding the section.
			Utility.GetInstalledOption(families, installed, m_pSelectedComponent);
			return installed;
		}

		// Valid while the items of its section before it leave room under the limit, and its own
		// option is not installed more than its maximum.
		protected unsafe bool IsComponentValid(IComponent* pComponent)
		{
			TComponentObject template = pComponent->GetObject().GetTemplate();
			int limit = GetSectionLimit(template.m_section);
			int nSection = 0, nSame = 0;
			// Walks the parent's children in order, up to and including this component, so only
			// items before it count. With a limit of 2 and three single items, the first two pass
			// and the third sees 3 and fails.
			foreach (IntPtr pChild in pComponent->GetObject().m_pParent->GetObject().m_children)
			{
				TComponentObject child = ((IComponent*)pChild)->GetObject().GetTemplate();
				if (child.m_section == template.m_section)
					nSection += ((IComponent*)pChild)->GetObject().m_nQuantity;
				if (child == template)
					nSame += ((IComponent*)pChild)->GetObject().m_nQuantity;
				if ((IComponent*)pChild == pComponent)
					break;
			}
			return (limit == 0 || nSection <= limit) && (template.m_nMaxQty == 0 || nSame <= template.m_nMaxQty);
		}

		// The options of the model's family for a section, and what is installed in it.
		protected unsafe void UpdateSectionData(SectionType section)
		{
			PartCollection orderable = GetOrderable(section);
			CPartListInfo partListInfo = new CPartListInfo();
			partListInfo.SetPartCollection(orderable);
			partListInfo.SetPriceType(m_priceType);
			PartCollection installed = GetSectionParts(section);
			ValidatePartList(installed);
			// Orderable options and installed parts go out together, priced at the current price
			// type. The info panel follows, taken from the same options.
			FireUpdateData(partListInfo, installed, section);
			FireComponentInfo(orderable);
		}

		// The information of the section's first option that has some, else of the model.
		private unsafe void FireComponentInfo(PartCollection orderable)
		{
			// Starts from the model's info. When neither the model nor any option has info,
			// nothing is sent.
			ComponentInfoData info = GetModel().m_info;
			foreach (TemplatePart part in orderable)
			{
				if (part.GetTComponent()->GetObject().m_info != null)
				{
					info = part.GetTComponent()->GetObject().m_info;
					break;
				}
			}
			if (info == null)
				return;
			// A new info object is built so the bitmap name can be resolved to a full path without
			// changing the template's own info.
			info = new ComponentInfoData(info.GetInfoTitle(), info.GetInfo(), GetPicturePath(info.GetBitmapPath()), info.GetLinks());
			FireEvent(MenuCmdEvents.COMPONENT_INFO_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.COMPONENT_INFO, info));
		}

		// Pictures are shipped beside the catalog; a missing one is a blank placeholder.
		private static string GetPicturePath(string picture)
		{
			// The picture name is joined under a pictures folder beside the shipped catalog file.
			string path = Path.Combine(Path.GetDirectoryName(DatabaseObject.GetShippedPath()), Path.Combine("pictures", picture));
			if (File.Exists(path))
				return path;
			// The blank is drawn once, as a 160 by 120 white PNG in the temp folder, and that path
			// is returned for every later missing picture.
			if (m_sBlankPicture == null)
			{
				m_sBlankPicture = Path.Combine(Path.GetTempPath(), "hobbes-blank.png");
				using (Bitmap blank = new Bitmap(160, 120))
				{
					using (Graphics g = Graphics.FromImage(blank))
						g.Clear(Color.White);
					blank.Save(m_sBlankPicture, System.Drawing.Imaging.ImageFormat.Png);
				}
			}
			return m_sBlankPicture;
		}

		protected unsafe void UpdateSectionAddInfo(SectionType section)
		{
			ArrayList messages = new ArrayList();
			int limit = GetSectionLimit(section);
			// For example, a model with limit 4 gives "The <part number> takes up to 4 items in
			// this section".
			messages.Add(limit > 0 ? "The " + GetModel().m_sPartNumber + " takes up to " + limit + " items in this section." : "No limit on the items of this section.");
			SectionData info = new SectionData(section);
			// The message list is wrapped through Module.NewObject to become the section info's
			// message list.
			info.SetMessageList((ColumnInfo*)Module.NewObject(messages));
			FireEvent(MenuCmdEvents.ADDITIONAL_INFO_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.SECTION_DATA_INFO, info));
		}

		protected void UpdateSectionInstalledInfo(SectionType section)
		{
			ArrayList infoCollection = new ArrayList();
			double total = 0.0;
			// The price sums each installed part's price for the current type. Installed counts
			// parts, while the Slots limit is checked elsewhere against summed quantities.
			foreach (IPart part in GetSectionParts(section))
				total += part.get_PriceValue(m_priceType);
			int limit = GetSectionLimit(section);
			infoCollection.Add(NewInstalledData("Installed", GetSectionParts(section).Count.ToString()));
			infoCollection.Add(NewInstalledData("Slots", limit > 0 ? limit.ToString() : "-"));
			infoCollection.Add(NewInstalledData("Price", TComponentObject.FormatPrice(total)));
			FireUpdateInstalledInfo(infoCollection, section);
		}

		private static InstalledData NewInstalledData(string title, string data)
		{
			InstalledData installed = new InstalledData();
			installed.SetTitle(title);
			installed.SetData(data);
			return installed;
		}

		protected unsafe void UpdateTotal()
		{
			// The configuration's own total for the current price type, formatted for the summary.
			string total = TComponentObject.FormatPrice(m_pConfigComponent->GetObject().GetTotal(m_priceType));
			FireEvent(MenuCmdEvents.SUMMARY_UPDATE_TOTAL_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PROPERTY_STRING, total));
		}

		// Every item of the configuration, the model first.
		protected unsafe void UpdateSummary()
		{
			PartCollection parts = new PartCollection();
			// Depth-first, with each component before its children, starting at the configuration.
			// The model therefore comes first and nested parts follow their parent.
			AddSummaryParts(parts, m_pConfigComponent);
			SectionData summary = new SectionData(SectionType.SUMMARY);
			summary.SetParts(parts);
			summary.SetPriceType(m_priceType);
			FireEvent(MenuCmdEvents.UPDATE_SUMMARY_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.SECTION_DATA_PARTS, summary));
		}

		private unsafe void AddSummaryParts(PartCollection parts, IComponent* pComponent)
		{
			parts.Add(pComponent);
			foreach (IntPtr pChild in pComponent->GetObject().m_children)
				AddSummaryParts(parts, (IComponent*)pChild);
		}

		protected unsafe void UpdateConfigName()
		{
			FireEvent(MenuCmdEvents.CONFIGNAME_UPDATE_EVENT, this, new MVCArgs((int)MVC_EVENT.EVENT_INCOMING, DataType.PROPERTY_STRING, m_pConfigComponent->GetObject().m_sName));
		}

		protected void UpdateSummaryAddInfo()
		{
			// The summary's info line uses the summary section's limit text.
			UpdateSectionAddInfo(SectionType.SUMMARY);
		}


		protected void UpdateProcessorData()
		{
			UpdateSectionData(SectionType.PROCESSOR);
		}

		protected void UpdateProcessorAddInfo()
		{
			UpdateSectionAddInfo(SectionType.PROCESSOR);
		}

		protected void UpdateProcessorInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.PROCESSOR);
		}

		protected void UpdateMemoryData()
		{
			UpdateSectionData(SectionType.MEMORY);
		}

		protected void UpdateMemoryAddInfo()
		{
			UpdateSectionAddInfo(SectionType.MEMORY);
		}

		protected void UpdateMemoryInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.MEMORY);
		}

		protected void UpdateSMPExpansionData()
		{
			UpdateSectionData(SectionType.SMP_EXPANSION);
		}

		protected void UpdateSMPExpansionAddInfo()
		{
			UpdateSectionAddInfo(SectionType.SMP_EXPANSION);
		}

		protected void UpdateSMPInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.SMP_EXPANSION);
		}

		protected void UpdateRemoteExpansionData()
		{
			UpdateSectionData(SectionType.REMOTE_EXPANSION);
		}

		protected void UpdateRemoteExpansionAddInfo()
		{
			UpdateSectionAddInfo(SectionType.REMOTE_EXPANSION);
		}

		protected void UpdatePCIData()
		{
			UpdateSectionData(SectionType.PCI);
		}

		protected void UpdatePCIAddInfo()
		{
			UpdateSectionAddInfo(SectionType.PCI);
		}

		protected void UpdatePCIInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.PCI);
		}

		protected void UpdatePSUData()
		{
			UpdateSectionData(SectionType.PSU);
		}

		protected void UpdatePSUAddInfo()
		{
			UpdateSectionAddInfo(SectionType.PSU);
		}

		protected void UpdatePSUInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.PSU);
		}

		protected void UpdateKVMData()
		{
			UpdateSectionData(SectionType.KVM);
		}

		protected void UpdateKVMAddInfo()
		{
			UpdateSectionAddInfo(SectionType.KVM);
		}

		protected void UpdateServicePacsData()
		{
			UpdateSectionData(SectionType.SERVICE_PACS);
		}

		protected void UpdateServicePacsAddInfo()
		{
			UpdateSectionAddInfo(SectionType.SERVICE_PACS);
		}

		protected void UpdateSoftwareData()
		{
			// The software page shows deployment choices instead of a part list, so its data is
			// the settings answer.
			UpdateSoftwareSettings();
		}

		protected void UpdateSoftwareAddInfo()
		{
			UpdateSectionAddInfo(SectionType.SOFTWARE);
		}

		protected void UpdateServiceData()
		{
			UpdateSectionData(SectionType.SERVICE);
		}

		protected void UpdateServiceAddInfo()
		{
			UpdateSectionAddInfo(SectionType.SERVICE);
		}

		protected void UpdateRaidData()
		{
			// The RAID page likewise shows a type list and storage boxes instead of parts.
			UpdateRaidSettings();
		}

		protected void UpdateRaidAddInfo()
		{
			UpdateSectionAddInfo(SectionType.RAID);
		}

		protected void UpdateControllerData()
		{
			UpdateSectionData(SectionType.CONTROLLER);
		}

		protected void UpdateControllerAddInfo()
		{
			UpdateSectionAddInfo(SectionType.CONTROLLER);
		}

		protected void UpdateControllerInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.CONTROLLER);
		}

		protected void UpdateInternalStorageData()
		{
			UpdateSectionData(SectionType.INTERNAL_STORAGE);
		}

		protected void UpdateInternalStorageAddInfo()
		{
			UpdateSectionAddInfo(SectionType.INTERNAL_STORAGE);
		}

		protected void UpdateInternalStorageInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.INTERNAL_STORAGE);
		}

		protected void UpdateExternalStorageData()
		{
			UpdateSectionData(SectionType.EXTERNAL_STORAGE);
		}

		protected void UpdateExternalStorageAddInfo()
		{
			UpdateSectionAddInfo(SectionType.EXTERNAL_STORAGE);
		}

		protected void UpdateFCStorageData()
		{
			UpdateSectionData(SectionType.FC_STORAGE);
		}

		protected void UpdateFCStorageAddInfo()
		{
			UpdateSectionAddInfo(SectionType.FC_STORAGE);
		}

		protected void UpdateInternalTapeData()
		{
			UpdateSectionData(SectionType.INTERNAL_TAPE);
		}

		protected void UpdateInternalTapeAddInfo()
		{
			UpdateSectionAddInfo(SectionType.INTERNAL_TAPE);
		}

		protected void UpdateInternalTapeInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.INTERNAL_TAPE);
		}

		protected void UpdateExternalTapeData()
		{
			UpdateSectionData(SectionType.EXTERNAL_TAPE);
		}

		protected void UpdateExternalTapeAddInfo()
		{
			UpdateSectionAddInfo(SectionType.EXTERNAL_TAPE);
		}

		protected void UpdateUnconfigured()
		{
			UpdateSectionData(SectionType.UNCONFIGURE);
		}

		protected void UpdateUnconfiguredAddInfo()
		{
			UpdateSectionAddInfo(SectionType.UNCONFIGURE);
		}

		protected void UpdateCompoundMainData()
		{
			UpdateSectionData(SectionType.COMPOUND_MAIN);
		}

		protected void UpdateCompoundMainAddInfo()
		{
			UpdateSectionAddInfo(SectionType.COMPOUND_MAIN);
		}

		protected void UpdateCompoundMainInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.COMPOUND_MAIN);
		}

		protected void UpdateNetworkModuleData()
		{
			UpdateSectionData(SectionType.NETWORK_MODULE);
		}

		protected void UpdateNetworkModuleAddInfo()
		{
			UpdateSectionAddInfo(SectionType.NETWORK_MODULE);
		}

		protected void UpdateNetworkModuleInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.NETWORK_MODULE);
		}

		protected void UpdateFCModuleData()
		{
			UpdateSectionData(SectionType.FC_MODULE);
		}

		protected void UpdateFCModuleAddInfo()
		{
			UpdateSectionAddInfo(SectionType.FC_MODULE);
		}

		protected void UpdateFCModuleInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.FC_MODULE);
		}

		protected void UpdateAdditionModuleData()
		{
			UpdateSectionData(SectionType.ADDITION_MODULE);
		}

		protected void UpdateAdditionModuleAddInfo()
		{
			UpdateSectionAddInfo(SectionType.ADDITION_MODULE);
		}

		protected void UpdateManagementModuleData()
		{
			UpdateSectionData(SectionType.MANAGEMENT_MODULE);
		}

		protected void UpdateManagementModuleAddInfo()
		{
			UpdateSectionAddInfo(SectionType.MANAGEMENT_MODULE);
		}

		protected void UpdateManagementModuleInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.MANAGEMENT_MODULE);
		}

		protected void UpdateFrontRearViewData()
		{
			UpdateSectionData(SectionType.FRONT_REAR);
		}

		protected void UpdateFrontRearAddInfo()
		{
			UpdateSectionAddInfo(SectionType.FRONT_REAR);
		}

		protected void UpdateOpticalDeviceData()
		{
			UpdateSectionData(SectionType.OPTICAL_DEVICE);
		}

		protected void UpdateOpticalDeviceAddInfo()
		{
			UpdateSectionAddInfo(SectionType.OPTICAL_DEVICE);
		}

		protected void UpdateOpticalDeviceInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.OPTICAL_DEVICE);
		}

		protected void UpdateOperatingSystemData()
		{
			UpdateSectionData(SectionType.OPERATING_SYSTEM);
		}

		protected void UpdateOperatingSystemAddInfo()
		{
			UpdateSectionAddInfo(SectionType.OPERATING_SYSTEM);
		}

		protected void UpdateMemoryOptionData()
		{
			// The memory settings page shows the three setting widgets filled from the stored
			// settings.
			UpdateMemorySettings();
		}

		protected void UpdateMemoryOptionAddInfo()
		{
			UpdateSectionAddInfo(SectionType.MEMORY_SETTINGS);
		}

		protected void UpdateUPSData()
		{
			UpdateSectionData(SectionType.UPS);
		}

		protected void UpdateUPSAddInfo()
		{
			UpdateSectionAddInfo(SectionType.UPS);
		}

		protected void UpdatePowerCordData()
		{
			UpdateSectionData(SectionType.POWER_CORD);
		}

		protected void UpdatePowerCordAddInfo()
		{
			UpdateSectionAddInfo(SectionType.POWER_CORD);
		}

		protected void UpdateESMModuleData()
		{
			UpdateSectionData(SectionType.ESM_MODULE);
		}

		protected void UpdateESMModuleAddInfo()
		{
			UpdateSectionAddInfo(SectionType.ESM_MODULE);
		}

		protected void UpdateESMModuleInstalledInfo()
		{
			UpdateSectionInstalledInfo(SectionType.ESM_MODULE);
		}

		protected void UpdateOthersData()
		{
			UpdateSectionData(SectionType.OTHERS);
		}

		protected void UpdateOthersAddInfo()
		{
			UpdateSectionAddInfo(SectionType.OTHERS);
		}

		protected void UpdateBCExpansionData()
		{
			// BC expansion is also the section behind one storage box, whose tab
			// UpdateStorageSections shows or hides.
			UpdateSectionData(SectionType.BC_EXPANSION);
		}

		protected void UpdateBCExpansionAddInfo()
		{
			UpdateSectionAddInfo(SectionType.BC_EXPANSION);
		}
	}
}
