/*
 * Model for one configuration session. It holds the top-level configuration component and the
 * component picked in the summary, tracks a price type, and hands all listener and event plumbing
 * to a ModelImpl. UpdateData refreshes one section through that section's routines and then
 * recomputes the total. The FireUpdate methods package part lists into MVCArgs and fire them to
 * listeners, stamping the current price type on part data. Price-type and status events re-run
 * UpdateData for the selected section, and on exit the queued removed components are deleted
 * before the document is destroyed.
 */
#undef _SYNETIX_VX
using System;
using System.Collections;
using System.Drawing;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Domain.Component;
using System.Collections.Generic;
using DRARATEC.Services.Database;
using System.Data;
using System.Windows.Forms;
using DRARATEC.Infrastructure.Base;

namespace DRARATEC.Presentation.Services.Model
{
	partial class ConfigModel : IModel
    {
        /// <summary>
        /// Passed to Utility.UpdatePartList, whose result decides whether FireUpdateData sends a
        /// new orderable list for a section.
        /// </summary>
        private Hashtable m_orderableHash;
        private Hashtable m_installedHash;
        private unsafe IComponent * m_pConfigComponent; // top level component of configuration
        private unsafe IComponent * m_pSelectedComponent; // component selected in summary
        /// <summary>
        /// Every IModel listener and event call is forwarded here, so it must exist before the
        /// first AddListener or FireEvent.
        /// </summary>
        private ModelImpl m_pModelImpl;

		public ConfigModel()
        {
			Initialize();
        }
		
		public int GetPriceType()
		{
			return m_priceType;
		}


		public void SetPriceType(int priceType)
		{
			m_priceType = priceType;
		}


		public virtual void AddListener(IMVCComponent mvcComponent)
		{
			m_pModelImpl.AddListener(mvcComponent);
		}

		public virtual void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			m_pModelImpl.FireEvent(eventType,sender,args);
		}

		public virtual bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			return m_pModelImpl.ProcessEvent(eventType, sender, args);
		}

		public virtual void RegisterHandler(int eventType, EventProcessor eventProcessor)
		{
			m_pModelImpl.RegisterHandler(eventType, eventProcessor);
		}

		public virtual void RemoveListener(IMVCComponent mvcComponent)
		{
			m_pModelImpl.RemoveListener(mvcComponent);
		}

		/// <summary>
		/// Returns the raw pointer, which may be null; ContainerCtr checks for null before using
		/// it.
		/// </summary>
		public unsafe IComponent* GetConfigComponent()
		{
			return m_pConfigComponent;
		}

        protected void InitializeData()
		{
		}

		/// <summary>
		/// The event data goes through Convert.ToInt32, so a boxed int and a numeric string both
		/// work: the data "2" sets price type 2. Null data yields 0, and a non-numeric string
		/// throws. The selected section is then rebuilt so that listeners receive data carrying the
		/// new price type.
		/// </summary>
		protected void On_SetPriceType( IMVCComponent source,  MVCArgs args)
		{
			m_priceType = Convert.ToInt32( args.GetData());
			UpdateData(m_SelectedSection);
		}

		private int m_priceType;
		private unsafe AE* m_AdditionalComponentList;
		
		protected void SetNommType( int nommType)
		{
			m_NommType = nommType;
		}

		protected int GetNommType()
		{
			return m_NommType;
		}


		private int m_NommType;
		/// <summary>
		/// The section that price-type and component-status events refresh.
		/// </summary>
		private SectionType m_SelectedSection;

		/// <summary>
		/// A form-factor request rebuilds only the CTO data; no section refresh or total follows.
		/// </summary>
		protected void On_GetFormFactor( IMVCComponent source,  MVCArgs args)
		{
			UpdateCTO();
		}

		protected void On_ComponentStatusChanged( IMVCComponent source,  MVCArgs args)
		{
			UpdateData(m_SelectedSection);
		}

		/// <summary>
		/// Each queued component is deleted and the list is cleared before the document is
		/// destroyed with the current price type. Because the list is cleared, a second exit call
		/// cannot delete the same pointers again.
		/// </summary>
		protected unsafe void On_Exit( IMVCComponent source, MVCArgs args)
		{
			DRARATEC.Infrastructure.Base.IDocument* doc = DRARATEC.Presentation.Services.MVCFramework.Utility.GetDoc();
			foreach (IntPtr pComponent in m_removedComponents)
				ComponentObject.Delete((IComponent*)pComponent);
			m_removedComponents.Clear();
			doc->Destory(m_priceType, true);
		}

		/// <summary>
		/// Each section runs its Data routine, then its AddInfo routine, and for sections with
		/// installed parts an InstalledInfo routine as well. TOP_SELLER, ALL_STORAGE, ALL, CTO and
		/// any section without a case refresh nothing of their own.
		/// </summary>
		protected void UpdateData(SectionType sectionType)
		{
			switch( sectionType )
			{
			case SectionType.PROCESSOR:
				UpdateProcessorData();
				UpdateProcessorAddInfo();
				UpdateProcessorInstalledInfo();
				break;
			case SectionType.MEMORY:
				UpdateMemoryData();
				UpdateMemoryAddInfo();
				UpdateMemoryInstalledInfo();
				break;
			case SectionType.SMP_EXPANSION:
				UpdateSMPExpansionData();
				UpdateSMPExpansionAddInfo();
				UpdateSMPInstalledInfo();
				break;
			case SectionType.REMOTE_EXPANSION:
				UpdateRemoteExpansionData();
				UpdateRemoteExpansionAddInfo();
				break;
			case SectionType.PCI:
				UpdatePCIData();
				UpdatePCIAddInfo();
				UpdatePCIInstalledInfo();
				break;
			case SectionType.PSU:
				UpdatePSUData();
				UpdatePSUAddInfo();
				UpdatePSUInstalledInfo();
				break;
			case SectionType.KVM:
				UpdateKVMData();
				UpdateKVMAddInfo();
				break;
			case SectionType.SERVICE_PACS:
				UpdateServicePacsData();
				UpdateServicePacsAddInfo();
				break;
			case SectionType.SOFTWARE:
				UpdateSoftwareData();
				UpdateSoftwareAddInfo();
				break;
			case SectionType.SERVICE:
				UpdateServiceData();
				UpdateServiceAddInfo();
				break;
			case SectionType.RAID:
				UpdateRaidData();
				UpdateRaidAddInfo();
				break;
			case SectionType.CONTROLLER:
				UpdateControllerData();
				UpdateControllerAddInfo();
				UpdateControllerInstalledInfo();
				break;
			case SectionType.INTERNAL_STORAGE:
				UpdateInternalStorageData();
				UpdateInternalStorageAddInfo();
				UpdateInternalStorageInstalledInfo();
				break;
			case SectionType.EXTERNAL_STORAGE:
				UpdateExternalStorageData();
				UpdateExternalStorageAddInfo();
				break;
			case SectionType.FC_STORAGE:
				UpdateFCStorageData();
				UpdateFCStorageAddInfo();
				break;
			case SectionType.INTERNAL_TAPE:
				UpdateInternalTapeData();
				UpdateInternalTapeAddInfo();
				UpdateInternalTapeInstalledInfo();
				break;
			case SectionType.EXTERNAL_TAPE:
				UpdateExternalTapeData();
				UpdateExternalTapeAddInfo();
				break;
			case SectionType.TOP_SELLER:
				break;
			case SectionType.ALL_STORAGE:
				break;
			// Summary is the one section whose AddInfo runs first; the summary itself and the
			// configuration name follow.
			case SectionType.SUMMARY:
				UpdateSummaryAddInfo();
				UpdateSummary();
				UpdateConfigName();
				break;
			case SectionType.UNCONFIGURE:
				UpdateUnconfigured();
				UpdateUnconfiguredAddInfo();
				break;
			case SectionType.COMPOUND_MAIN:
				UpdateCompoundMainData();
				UpdateCompoundMainAddInfo();
				UpdateCompoundMainInstalledInfo();
				break;
			case SectionType.NETWORK_MODULE:
				UpdateNetworkModuleData(); 
				UpdateNetworkModuleAddInfo();
				UpdateNetworkModuleInstalledInfo();
				break;
			case SectionType.FC_MODULE:
				UpdateFCModuleData();
				UpdateFCModuleAddInfo();
				UpdateFCModuleInstalledInfo();
				break;
			case SectionType.ADDITION_MODULE:
				UpdateAdditionModuleData();
				UpdateAdditionModuleAddInfo();
				break;
			case SectionType.MANAGEMENT_MODULE:
				UpdateManagementModuleData();
				UpdateManagementModuleAddInfo();
				UpdateManagementModuleInstalledInfo();
				break;
			case SectionType.FRONT_REAR:
				UpdateFrontRearViewData();
				UpdateFrontRearAddInfo();
				break;
			case SectionType.ALL:
				break;
			case SectionType.CTO:
				break;
			case SectionType.OPTICAL_DEVICE:
				UpdateOpticalDeviceData();
				UpdateOpticalDeviceAddInfo();
				UpdateOpticalDeviceInstalledInfo();
				break;
			case SectionType.OPERATING_SYSTEM:
				UpdateOperatingSystemData();
				UpdateOperatingSystemAddInfo();
				break;
			case SectionType.MEMORY_SETTINGS:
				UpdateMemoryOptionData();
				UpdateMemoryOptionAddInfo();
				break;
			case SectionType.UPS:
				UpdateUPSData();
				UpdateUPSAddInfo();
				break;
			case SectionType.POWER_CORD:
				UpdatePowerCordData();
				UpdatePowerCordAddInfo();
				break;
			case SectionType.ESM_MODULE:
				UpdateESMModuleData();
				UpdateESMModuleAddInfo();
				UpdateESMModuleInstalledInfo();
				break;
			case SectionType.OTHERS:
				UpdateOthersData();
				UpdateOthersAddInfo();
				break;
			case SectionType.BC_EXPANSION:
				UpdateBCExpansionData();
				UpdateBCExpansionAddInfo();
				break;
			default:
				break;
			}
			// Runs after every case, including the sections that refreshed nothing, so every call
			// recomputes the total.
			UpdateTotal();
		}

		protected void UpdateExternalStorageInstalledInfo()
		{
		}


		protected void UpdateCTOAddInfo()
		{
		}


		protected void UpdateBCExpansionInstalledInfo()
		{
		}
		
		/// <summary>
		/// Used when the orderable parts come grouped in categories. Both events fire on every
		/// call, in this order: the orderable list as SECTION_DATA_CATEGORIES, then the installed
		/// parts as SECTION_DATA_PARTS. Each is marked incoming and carries the current price type.
		/// Listeners tell the payloads apart by their event and data type.
		/// </summary>
		protected void FireUpdateData( CategoryCollection orderablePartList, PartCollection installedPartList, SectionType section)
		{
			SectionDataCollection data = new SectionDataCollection( section, orderablePartList);
			data.SetPriceType(m_priceType);
			{
				MVCArgs args = new MVCArgs();
				args.SetData( data);
				args.SetDataType( (int)DataType.SECTION_DATA_CATEGORIES);
				args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
				FireEvent( (int)MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, this, args); // Fire Event to update Orderable Info
			}
			
			SectionData installedInfo = new SectionData( section);
			installedInfo.SetParts(installedPartList);
			installedInfo.SetPriceType(m_priceType);
			MVCArgs args2 = new MVCArgs();
			args2.SetData( installedInfo);
			args2.SetDataType( (int)DataType.SECTION_DATA_PARTS);
			args2.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
			FireEvent( (int)MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT, this, args2);// Fire event to update Installed part
		}

		/// <summary>
		/// Unlike the category overload, the orderable event fires only when
		/// Utility.UpdatePartList, given m_orderableHash, returns true. The installed event fires
		/// on every call, so listeners can get an installed update without a matching orderable
		/// one.
		/// </summary>
		protected void FireUpdateData(CPartListInfo partListInfo, PartCollection installedPartList, SectionType section)
		{
            bool bFireEventFlag = true;
            if (Utility.UpdatePartList(m_orderableHash, partListInfo, section) == bFireEventFlag)
            {
			    SectionData orderableInfo = new SectionData(section);	
			    orderableInfo.SetParts(partListInfo.GetPartCollection());
			    orderableInfo.SetPriceType(m_priceType);
			    {
				    MVCArgs args = new MVCArgs();
				    args.SetData( orderableInfo);
				    args.SetDataType( (int)DataType.SECTION_DATA_PARTS);
				    args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
				    FireEvent( (int)MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, this, args); // Fire Event to update Orderable Info
			    }
            }
            SectionData installedInfo = new SectionData(section);
            installedInfo.SetParts(installedPartList);
            installedInfo.SetPriceType(m_priceType);
            MVCArgs args2 = new MVCArgs();
            args2.SetData(installedInfo);
            args2.SetDataType((int)DataType.SECTION_DATA_PARTS);
            args2.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
            FireEvent((int)MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT, this, args2);// Fire event to update Installed part
		}


		/// <summary>
		/// Sends an installed-info list for a section as SECTION_DATA_INSTALLED_INFO through
		/// UPDATE_INSTALLED_INFO_EVENT. Unlike the part events, this data carries no price type.
		/// </summary>
		protected void FireUpdateInstalledInfo( ArrayList infoCollection, SectionType sectionType)
		{
			MVCArgs args = new MVCArgs();
			SectionData installedInfo = new SectionData(sectionType);
			installedInfo.SetInstalledInfoCollection(infoCollection);
			args.SetData( installedInfo);
			args.SetDataType( (int)DataType.SECTION_DATA_INSTALLED_INFO);
			args.SetEventType((int)MVC_EVENT.EVENT_INCOMING);
			FireEvent((int)MenuCmdEvents.UPDATE_INSTALLED_INFO_EVENT, this, args);// Fire event to update Installed part
			return;
		}

		/// <summary>
		/// Collects the section's installed parts, deletes each part's component from the document,
		/// then recomputes the total. The section lists are not refreshed here; that needs a later
		/// UpdateData.
		/// </summary>
		protected unsafe void RemoveInstalledComponent(SectionType section)
		{
			PartCollection installedPartList = new PartCollection();
			this.GetInstalledPartList(installedPartList, section);
			IEnumerator e = installedPartList.GetEnumerator();
			while (e.MoveNext())
			{
				IPart part = (IPart) e.Current;
				DRARATEC.Infrastructure.Base.IDocument* doc = DRARATEC.Presentation.Services.MVCFramework.Utility.GetDoc();
				doc->DelComponent(part.GetComponent());
			}
			this.UpdateTotal();			
		}

		/// <summary>
		/// Adds to the caller's collection rather than replacing it, so entries already in it stay.
		/// The section's families are gathered first and then passed, with m_pConfigComponent, to
		/// the Utility lookups chosen by the section.
		/// </summary>
		protected unsafe void GetInstalledPartList(PartCollection installedPartList, SectionType section)
		{
			ArrayList families = new ArrayList();
			{
				GetInstalledFamArrayList(families, section);
				switch (section)
				{
				// UPS collects both the contained components and the options, in that order.
				case SectionType.UPS:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledContained(families,installedPartList, m_pConfigComponent);
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledOption(families,installedPartList, m_pConfigComponent);						
					}
					break;
				case SectionType.COMPOUND_EXPANSION:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledOption(families,installedPartList, m_pConfigComponent);
					}
					break;
				case SectionType.MEMORY:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledOption(families,installedPartList, m_pConfigComponent);
					}
					break;	
				case SectionType.ENCLOSURE:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledContained(families,installedPartList, m_pConfigComponent);
					}
					break;
				case SectionType.PCI:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledOption(families,installedPartList, m_pConfigComponent);
					}
					break;
				// This case and the other empty cases below add nothing, so for those sections,
				// and for any section without a case, the collection comes back unchanged.
				case SectionType.REMOTE_EXPANSION:
					{
					}
					break;
				case SectionType.SMP_EXPANSION:
					{
					}
					break;
				case SectionType.POWER_VERTICAL_GROUP:
					{
					}
					break;
				case SectionType.PSU:
					{
					}
					break;
				case SectionType.KVM:
					{
					}
					break;
				case SectionType.SERVICE_PACS:
					{
					}
					break;
				case SectionType.SOFTWARE:
					{
					}
					break;
				case SectionType.SERVICE:
					{
					}
					break;
				case SectionType.RAID:
					{
					}
					break;
				case SectionType.CONTROLLER:
					{
					}
					break;
				case SectionType.INTERNAL_STORAGE:
					{
					}
					break;
				case SectionType.EXTERNAL_STORAGE:
					{
					}
					break;
				case SectionType.FC_STORAGE:
					{
					}
					break;
				case SectionType.INTERNAL_TAPE:
					{
					}
					break;
				case SectionType.EXTERNAL_TAPE:
					{
					}
					break;
				case SectionType.TOP_SELLER:
					{
					}
					break;
				case SectionType.ALL_STORAGE:
					{
					}
					break;
				case SectionType.SUMMARY:
					{
						
					}
					break;
				case SectionType.UNCONFIGURE:
					{
					}
					break;
				case SectionType.COMPOUND_MAIN:
					{
					}
					break;
				case SectionType.NETWORK_MODULE:
					{
					}
					break;
				// FC_MODULE collects options first, then the parts installed under the parent
				// group.
				case SectionType.FC_MODULE:
					{
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetInstalledOption(families,installedPartList, m_pConfigComponent);
						DRARATEC.Presentation.Services.MVCFramework.Utility.GetParentGroupInstalled(families,installedPartList, m_pConfigComponent);
					}
					break;
				case SectionType.ALL:
					break;
				case SectionType.CTO:
					break;
				case SectionType.ADDITION_MODULE:
					break;
				case SectionType.MANAGEMENT_MODULE:
					break;
				case SectionType.HEADDER:
					break;
				case SectionType.FRONT_REAR:
					break;
				case SectionType.OPTICAL_DEVICE:
					break;
				default:
					break;
				}
			}
		}

		
		/// <summary>
		/// Only colours the parts: LawnGreen when IsComponentValid reports the part's component
		/// valid, Yellow otherwise. The collection itself is not changed.
		/// </summary>
		protected unsafe void ValidatePartList(PartCollection installedPartList)
		{
            bool bFalgTrue = true;
			{
				System.Collections.IEnumerator e = installedPartList.GetEnumerator();
				while (e.MoveNext())
				{
					IPart part = (IPart)e.Current;
                    if (IsComponentValid(part.GetComponent()) == bFalgTrue)
					{
						Color lawnGreen = Color.LawnGreen;
						part.set_ColorToPaint(lawnGreen);
					}
					else
					{
						Color yellow = Color.Yellow;				
						part.set_ColorToPaint(yellow);
					}
				} 
			}

		}
    }
}
