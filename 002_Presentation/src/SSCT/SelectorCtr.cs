/*
 * Filters and reshapes parts-selector events for one section. SetSectionType fixes the section
 * this controller serves, and list updates are forwarded only when their section data matches it.
 * Insert, remove and copy events that carry a bare IPart are rewrapped as InsertData tagged with
 * that section before forwarding. Configure requests are not forwarded: they run a short-lived
 * ContainerCtr on the part's component and then report CONFIG_CHANGED_EVENT to the parent. The
 * remaining events pass through unchanged.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class SelectorCtr : AbstractController
    {
        private PartCollection m_InstalledParts;
		/// <summary>
		/// Holds the enum's default value until SetSectionType runs, so filtering and InsertData
		/// tagging use that default for any event that arrives earlier.
		/// </summary>
		private SectionType m_SectionType;
        public override void Destroy()
        {
            base.Destroy();
        }
        /// <summary>
        /// Unlike several sibling controllers, this class registers its handlers here rather than
        /// in a separate RegisterEvents method.
        /// </summary>
        public void Initialize()
        {
            // here we select events that this object will test

            RegisterHandler(MenuCmdEvents.INSERT_ORDERABLE_EVENT, new EventProcessor(On_InsertOrderable));
            RegisterHandler(MenuCmdEvents.REMOVE_INSTALLED_EVENT, new EventProcessor(On_RemoveInstalled));
            RegisterHandler(MenuCmdEvents.COPY_INSTALLED_EVENT, new EventProcessor(On_CopyInstalled));

            RegisterHandler(MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, new EventProcessor(On_UpdateOrderableList));
            RegisterHandler(MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT, new EventProcessor(On_UpdateInstalledList));
            
            RegisterHandler(MenuCmdEvents.FILTER_ORDERABLE_LIST_EVENT, new EventProcessor(On_FilterOrderableList));
            RegisterHandler(MenuCmdEvents.INSERT_ADDITIONAL_BY_QTY_EVENT, new EventProcessor(On_InsertAdditionalByQty));
            RegisterHandler(MenuCmdEvents.INSERT_BY_QTY_EVENT, new EventProcessor(On_InsertByQty));
            RegisterHandler(MenuCmdEvents.CONFIGURE_COMPONENT_EVENT, new EventProcessor(On_Configure));
            RegisterHandler(MenuCmdEvents.ITEM_REMOVING_EVENT, new EventProcessor(On_ItemRemoved));

            RegisterHandler(MenuCmdEvents.COMPONENT_STATUS_CHANGED_EVENT, new EventProcessor(On_ComponentStatusChanged));

            m_InstalledParts = new PartCollection();
            m_InstalledParts.Clear();
        }

        /// <summary>
        /// Only DataType.IPART payloads are handled, and anything else is dropped. The args object
        /// is rewritten in place, so afterwards the caller's args holds the wrapper too. For
        /// example, an IPart p becomes InsertData(m_SectionType, p) with type INSERT_DATA.
        /// </summary>
        public void On_InsertOrderable(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.IPART)
            {
                InsertData data = new InsertData(m_SectionType, (IPart)args.GetData());
                args.SetData(data);
                args.SetDataType(DataType.INSERT_DATA);
                Forward(MenuCmdEvents.INSERT_ORDERABLE_EVENT, sender, args);
            }
        }

        /// <summary>
        /// Applies the same IPart-to-InsertData rewrite as On_InsertOrderable, forwarded under
        /// REMOVE_INSTALLED_EVENT.
        /// </summary>
        public void On_RemoveInstalled(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.IPART)
            {
                InsertData data = new InsertData(m_SectionType, (IPart)args.GetData());
                args.SetData(data);
                args.SetDataType(DataType.INSERT_DATA);
                Forward(MenuCmdEvents.REMOVE_INSTALLED_EVENT, sender, args);
            }
        }

        public void On_CopyInstalled(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.IPART)
            {
                InsertData data = new InsertData(m_SectionType, (IPart)args.GetData());
                args.SetData(data);
                args.SetDataType(DataType.INSERT_DATA);
                Forward(MenuCmdEvents.COPY_INSTALLED_EVENT, sender, args);
            }
        }
        /// <summary>
        /// Accepts either a parts or a categories payload and casts it to SectionBase. A null
        /// payload, or one whose section type differs from m_SectionType, is dropped, so only data
        /// for this controller's section gets through.
        /// </summary>
        public void On_UpdateOrderableList(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.SECTION_DATA_PARTS || args.GetDataType() == DataType.SECTION_DATA_CATEGORIES)
            {
                SectionBase sectionData = (SectionBase)args.GetData();
                //filter event by section type
                if (sectionData != null && sectionData.GetSectionType() == m_SectionType)
                {
                    Forward(MenuCmdEvents.UPDATE_ORDERABLE_LIST_EVENT, sender, args);
                }
            }

        }
        /// <summary>
        /// Narrower than the orderable filter: only SECTION_DATA_PARTS passes, and the payload is
        /// cast to SectionData rather than SectionBase.
        /// </summary>
        public void On_UpdateInstalledList(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.SECTION_DATA_PARTS)
            {
                SectionData sectionData = (SectionData)args.GetData();
                //filter event by section type
                if (sectionData != null && sectionData.GetSectionType() == m_SectionType)
                {
                    Forward(MenuCmdEvents.UPDATE_INSTALLED_LIST_EVENT, sender, args);
                }
            }
        }

        /// <summary>
        /// Registered for FILTER_ORDERABLE_LIST_EVENT but forwards under FILTER_ORDERABLE_EVENT, so
        /// listeners receive the second id.
        /// </summary>
        public void On_FilterOrderableList(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.FILTER_ORDERABLE_EVENT, sender, args);
        }

        public void On_InsertAdditionalByQty(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.INSERT_ADDITIONAL_BY_QTY_EVENT, sender, args);
        }

        public void On_InsertByQty(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.INSERT_BY_QTY_EVENT, sender, args);
        }


        /// <summary>
        /// Works on the part's component through a ContainerCtr that is created for this call and
        /// destroyed straight after. The parent then receives CONFIG_CHANGED_EVENT with this
        /// controller as sender and a new empty MVCArgs, not the incoming args. Non-IPART payloads
        /// do nothing.
        /// </summary>
        public void On_Configure(IMVCComponent sender, MVCArgs args)
        {
            if (args.GetDataType() == DataType.IPART)
            {
                ContainerCtr ctr = new ContainerCtr();
                // The Configure call sits in an unsafe block, so the project must be compiled with
                // unsafe code enabled.
                unsafe
                {
                    ctr.Configure(((IPart)args.GetData()).GetComponent(), false);
                }
                ctr.Destroy();
                DelegateToParent(MenuCmdEvents.CONFIG_CHANGED_EVENT, this, new MVCArgs() );
            }
        }
        public void On_ItemRemoved(IMVCComponent sender, MVCArgs arg)
        {
            Forward(MenuCmdEvents.ITEM_REMOVING_EVENT, sender, arg);
        }

        public void On_ComponentStatusChanged(IMVCComponent sender, MVCArgs args)
        {
            Forward(MenuCmdEvents.COMPONENT_STATUS_CHANGED_EVENT, sender, args);
        }

        /// <summary>
        /// Call this before events arrive, because every later filter check and InsertData wrapper
        /// reads this value.
        /// </summary>
        public void SetSectionType(SectionType sectionType)
        {
            m_SectionType = sectionType;
        }
    }
}
