/*
 * Relays RAID and storage menu commands without touching their data. RegisterEvents binds sixteen
 * event ids in two groups. The first group is the RAID list refresh and the set/add commands for
 * RAID type, internal and external storage and tape, FC storage, tape and BC expansion. The second
 * group is the matching selection notices. Every handler forwards its source and args under the id
 * it was registered for. Initialize is empty, so registration happens only when RegisterEvents is
 * called, and Destroy adds nothing to the base teardown.
 */
using DRARATEC.Presentation.Services.MVCFramework;

namespace DRARATEC.Presentation.Services.Controller
{
    class RaidCtr : AbstractController
    {
        #region Functions for Initialize/Destroy

        /// <summary>
        /// Registers nothing, so a caller that needs this controller to react to events must also
        /// call RegisterEvents.
        /// </summary>
        public void Initialize()
        {
        }

        public override void Destroy()
        {
            base.Destroy();
        }
        
        #endregion

        /// <summary>
        /// Handler names do not always mirror the event ids. SET_ADD_NAT_TAPE_EVENT goes to
        /// OnSetAddTape, SET_ADD_BC_STORAGE_EVENT goes to OnSetAddBCExpansion, and the four
        /// SELECTED ids without an UPDATE_ prefix go to OnUpdate handlers. Each handler still
        /// forwards under its own registered id.
        /// </summary>
        public void RegisterEvents()
        {
            RegisterHandler(MenuCmdEvents.UPDATE_RAID_LIST_EVENT, new EventProcessor(OnUpdateRaidList));
            RegisterHandler(MenuCmdEvents.SET_RAID_TYPE_EVENT, new EventProcessor(OnSetRaidType));

            RegisterHandler(MenuCmdEvents.SET_ADD_INTERNAL_STORAGE_EVENT, new EventProcessor(OnSetAddInternalStorage));
            RegisterHandler(MenuCmdEvents.SET_ADD_EXTERNAL_STORAGE_EVENT, new EventProcessor(OnSetAddExternalStorage));
            RegisterHandler(MenuCmdEvents.SET_ADD_INTERNAL_TAPE_EVENT, new EventProcessor(OnSetAddInternalTape));
            RegisterHandler(MenuCmdEvents.SET_ADD_EXTERNAL_TAPE_EVENT, new EventProcessor(OnSetAddExternalTape));
            RegisterHandler(MenuCmdEvents.SET_ADD_FC_STORAGE_EVENT, new EventProcessor(OnSetAddFCStorage));
            RegisterHandler(MenuCmdEvents.SET_ADD_NAT_TAPE_EVENT, new EventProcessor(OnSetAddTape));
            RegisterHandler(MenuCmdEvents.SET_ADD_BC_STORAGE_EVENT, new EventProcessor(OnSetAddBCExpansion));


            // None of the selection handlers reads or changes args, so renaming an id here
            // requires changing only this registration and the matching Forward call.
            RegisterHandler(MenuCmdEvents.UPDATE_RAID_TYPE_SELECTED_EVENT, new EventProcessor(OnUpdateRaidTypeSelected));
            RegisterHandler(MenuCmdEvents.INTERNAL_STORAGE_SELECTED_EVENT, new EventProcessor(OnUpdateInternalStorageSelected));
            RegisterHandler(MenuCmdEvents.EXTERNAL_STORAGE_SELECTED_EVENT, new EventProcessor(OnUpdateExternalStorageSelected));
            RegisterHandler(MenuCmdEvents.UPDATE_FC_STORAGE_SELECTED_EVENT, new EventProcessor(OnUpdateFCStorageSelected));
            RegisterHandler(MenuCmdEvents.UPDATE_BC_STORAGE_SELECTED_EVENT, new EventProcessor(OnUpdateBCExpansionSelected));
            RegisterHandler(MenuCmdEvents.INTERNAL_TAPE_SELECTED_EVENT, new EventProcessor(OnUpdateInternalTapeSelected));
            RegisterHandler(MenuCmdEvents.EXTERNAL_TAPE_SELECTED_EVENT, new EventProcessor(OnUpdateExternalTapeSelected));
        }
	#region Private Function

    public void OnUpdateRaidList(IMVCComponent source, MVCArgs args)
    {
        Forward(MenuCmdEvents.UPDATE_RAID_LIST_EVENT, source, args);
    }

	public void OnSetRaidType(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_RAID_TYPE_EVENT, source, args);
	}
	public void OnSetAddInternalStorage(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_INTERNAL_STORAGE_EVENT, source, args);
	}
	public void OnSetAddExternalStorage(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_EXTERNAL_STORAGE_EVENT, source, args);
	}
	public void OnSetAddInternalTape(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_INTERNAL_TAPE_EVENT, source, args);
	}
	public void OnSetAddExternalTape(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_EXTERNAL_TAPE_EVENT, source, args);
	}
	public void OnSetAddFCStorage(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_FC_STORAGE_EVENT, source, args);
	}

    /// <summary>
    /// Registered for SET_ADD_NAT_TAPE_EVENT, so it forwards under that id rather than one named
    /// after the method.
    /// </summary>
    public void OnSetAddTape(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.SET_ADD_NAT_TAPE_EVENT, source, args);
	}

    public void OnSetAddBCExpansion(IMVCComponent source, MVCArgs args)
    {
        Forward(MenuCmdEvents.SET_ADD_BC_STORAGE_EVENT, source, args);
    }
    
    public void OnUpdateRaidTypeSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.UPDATE_RAID_TYPE_SELECTED_EVENT, source, args );
	}

	public void OnUpdateInternalStorageSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.INTERNAL_STORAGE_SELECTED_EVENT, source, args );
	}
	public void OnUpdateExternalStorageSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.EXTERNAL_STORAGE_SELECTED_EVENT, source, args );
	}
	public void OnUpdateFCStorageSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.UPDATE_FC_STORAGE_SELECTED_EVENT, source, args );
	}
	public void OnUpdateInternalTapeSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.INTERNAL_TAPE_SELECTED_EVENT, source, args );
	}
	public void OnUpdateExternalTapeSelected(IMVCComponent source, MVCArgs args)
	{
		Forward(MenuCmdEvents.EXTERNAL_TAPE_SELECTED_EVENT, source, args );
	}
    /// <summary>
    /// Handles UPDATE_BC_STORAGE_SELECTED_EVENT despite the BCExpansion name; the forwarded id
    /// matches the registered one.
    /// </summary>
    public void OnUpdateBCExpansionSelected(IMVCComponent source, MVCArgs args)
    {
        Forward(MenuCmdEvents.UPDATE_BC_STORAGE_SELECTED_EVENT, source, args);
    }


        #endregion
    }
}
