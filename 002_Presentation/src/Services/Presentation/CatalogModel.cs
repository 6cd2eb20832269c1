/*
 * Serves catalog lists to views through the MVC event framework and remembers the user's current
 * selections. Initialize builds a ModelImpl and registers one handler per menu command. Each GET
 * command is answered by building a list and broadcasting it under a matching list event, while
 * each SET command only stores an ID or price type in a field. All listener, handler and event
 * calls are passed through to the ModelImpl, which forwards only events marked EVENT_INCOMING. The
 * model-by-family request reads the family stored by SET_FAMILY, so that command has to arrive
 * first.
 */
using System.Collections;
using DRARATEC.Presentation.Services.MVCFramework;
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.Model
{
	internal partial class CatalogModel : DRARATEC.Presentation.Services.MVCFramework.IModel
	{
		/// <summary>
		/// Receives every listener, handler and fired event; it must exist before RegisterHandler
		/// is called, which is why Initialize creates it first.
		/// </summary>
		private DRARATEC.Presentation.Services.MVCFramework.ModelImpl m_pModelImpl;
		/// <summary>
		/// Raw pointer stored by SetConfigTemplate and returned unchanged by GetConfigTemplate; it
		/// stays null until set.
		/// </summary>
		private unsafe DRARATEC.Services.Database.CTComponent* m_pTemplate;

		private string m_sCurrentBrand;
		/// <summary>
		/// Set by On_SetFamily and read by On_GetModel instead of the event data.
		/// </summary>
		private string m_sCurrentFamily;
		private string m_sCurrentModel;
		/// <summary>
		/// Price type from SET_PRICE_TYPE_EVENT; zero until that event arrives.
		/// </summary>
		private int m_PriceType;
		private string m_sStartingPrice;

		// Constructors
		public CatalogModel()
		{
			Initialize();
		}

		//Methods inherited from IMVCComponent
		public virtual void AddListener(IMVCComponent mvcComponent)
		{
			m_pModelImpl.AddListener(mvcComponent);
		}

		public virtual void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			m_pModelImpl.FireEvent(eventType, sender, args);
		}

		/// <summary>
		/// Calling this again replaces the ModelImpl, so listeners and handlers added through the
		/// old one are no longer reached by this model.
		/// </summary>
		public void Initialize()
		{

			m_pModelImpl =  new DRARATEC.Presentation.Services.MVCFramework.ModelImpl();
			RegisterHandler((int) MenuCmdEvents.GET_BRAND,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_GetBrand));
			RegisterHandler((int) MenuCmdEvents.GET_FAMILY_BY_BRAND,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_GetFamily));
			RegisterHandler((int) MenuCmdEvents.GET_MODEL_BY_FAMILY,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_GetModel));
			RegisterHandler((int) MenuCmdEvents.GET_MODEL_BY_OFFERING,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_GetOffering));
			RegisterHandler((int) MenuCmdEvents.GET_PRICE_TYPE_EVENT,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_GetPriceType));
			RegisterHandler((int) MenuCmdEvents.SET_BRAND,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_SetBrand));
			RegisterHandler((int) MenuCmdEvents.SET_FAMILY,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_SetFamily));
			RegisterHandler((int) MenuCmdEvents.SET_MODEL,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_SetModel));
			RegisterHandler((int) MenuCmdEvents.SET_PRICE_TYPE_EVENT,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_SetPriceType));
			RegisterHandler((int) MenuCmdEvents.SET_OFFERING,
				new DRARATEC.Presentation.Services.MVCFramework.EventProcessor(On_SetOffering));
		}

		/// <summary>
		/// Answers GET_BRAND by broadcasting the GetBrandList result as a data collection under
		/// GET_BRAND_LIST; the incoming args are ignored.
		/// </summary>
		public void On_GetBrand(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			System.Collections.ArrayList pArrayList = GetBrandList();
			// Send a broadcast message to everybody that is request to be updated
			DRARATEC.Presentation.Services.MVCFramework.MVCArgs pNewArgs = new DRARATEC.Presentation.Services.MVCFramework.MVCArgs();
			// EVENT_INCOMING is required because ModelImpl.FireEvent drops args with any other
			// event type, so no listener would get the list.
			pNewArgs.SetEventType((int) MVC_EVENT.EVENT_INCOMING);
			pNewArgs.SetDataType((int) DataType.DATA_COLLECTION);
			pNewArgs.SetData(pArrayList);
			// This is asynchronous
			FireEvent((int) MenuCmdEvents.GET_BRAND_LIST, (DRARATEC.Presentation.Services.MVCFramework.IMVCComponent) this, pNewArgs);
		}
		/// <summary>
		/// The brand comes from the event data, not from m_sCurrentBrand; ToString on null data
		/// throws NullReferenceException.
		/// </summary>
		public void On_GetFamily(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			System.Collections.ArrayList pArrayList =
				 GetFamilyList(args.GetData().ToString());
			// Send a broadcast message to everybody that is request to be updated
			DRARATEC.Presentation.Services.MVCFramework.MVCArgs pNewArgs = new DRARATEC.Presentation.Services.MVCFramework.MVCArgs();
			pNewArgs.SetEventType((int) MVC_EVENT.EVENT_INCOMING);
			pNewArgs.SetDataType((int) DataType.DATA_COLLECTION);
			pNewArgs.SetData(pArrayList);
			// This is asynchronous
			FireEvent((int) MenuCmdEvents.GET_FAMILY_LIST, (DRARATEC.Presentation.Services.MVCFramework.IMVCComponent) this, pNewArgs);
		}
		/// <summary>
		/// Ignores args and lists models for m_sCurrentFamily, which is null until a SET_FAMILY
		/// event has been handled.
		/// </summary>
		public void On_GetModel(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			System.Collections.ArrayList pArrayList = GetModelList(m_sCurrentFamily);
			// Send a broadcast message to everybody that is request to be updated
			DRARATEC.Presentation.Services.MVCFramework.MVCArgs pNewArgs = new DRARATEC.Presentation.Services.MVCFramework.MVCArgs();
			pNewArgs.SetEventType((int) MVC_EVENT.EVENT_INCOMING);
			pNewArgs.SetDataType((int) DataType.DATA_COLLECTION);
			pNewArgs.SetData(pArrayList);
			// This is asynchronous
			FireEvent((int) MenuCmdEvents.GET_MODEL_LIST, (DRARATEC.Presentation.Services.MVCFramework.IMVCComponent) this, pNewArgs);
		}
		/// <summary>
		/// Takes the family name from the event data and broadcasts the GetModelListByOffering
		/// result under GET_MODEL_LIST. This is the same event On_GetModel uses, so listeners
		/// cannot tell the two replies apart by event type.
		/// </summary>
		public void On_GetOffering(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs
				  args)
		{
			string sFamily = args.GetData().ToString();
			// Send a broadcast message to everybody that is request to be updated
			DRARATEC.Presentation.Services.MVCFramework.MVCArgs pNewArgs = new DRARATEC.Presentation.Services.MVCFramework.MVCArgs();
			pNewArgs.SetEventType((int) MVC_EVENT.EVENT_INCOMING);
			pNewArgs.SetData(GetModelListByOffering(sFamily));
			// This is asynchronous
			FireEvent((int) MenuCmdEvents.GET_MODEL_LIST, (DRARATEC.Presentation.Services.MVCFramework.IMVCComponent) this, pNewArgs);
		}
		public void On_SetBrand(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			// The event data must be a CatalogData; any other type throws InvalidCastException and
			// null throws NullReferenceException, leaving the stored brand unchanged.
			m_sCurrentBrand = ((DRARATEC.Presentation.Services.MVCFramework.CatalogData) args.GetData()).ID;
		}
		public void On_SetFamily(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			m_sCurrentFamily = ((DRARATEC.Presentation.Services.MVCFramework.CatalogData) args.GetData()).ID;
		}
		public void On_SetOffering(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{

		}

		public void On_SetPriceType(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent source, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			// Convert.ToInt32 turns null into 0 and throws FormatException for a non-numeric
			// string.
			m_PriceType = System.Convert.ToInt32(args.GetData());
		}

		public virtual bool ProcessEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			return m_pModelImpl.ProcessEvent(eventType, sender, args);
		}
		public virtual void RegisterHandler(int eventType, DRARATEC.Presentation.Services.MVCFramework.EventProcessor eventProcessor)
		{
			m_pModelImpl.RegisterHandler(eventType, eventProcessor);
		}

		public virtual void RemoveListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			m_pModelImpl.RemoveListener(mvcComponent);
		}

		// SetConfigTemplate
		//
		// Purpose: Call this before you call any other member function.
		//
		// Parameters:
		//         [in] pTemplate - A reference to a CTComponent pointer variable.
		public unsafe void SetConfigTemplate(DRARATEC.Services.Database.CTComponent* pTemplate)
		{
			m_pTemplate = pTemplate;
		}

		// GetConfigTemplate
		//
		// Purpose: Call this when this component destroyed.
		//
		// Return:
		//         A reference to a CTComponent pointer variable
		//         which are passed from SetConfigTemplate.
		public unsafe DRARATEC.Services.Database.CTComponent* GetConfigTemplate()
		{
			return m_pTemplate;
		}

		/// <summary>
		/// Returns the value last stored by On_SetPriceType, or 0 before any.
		/// </summary>
		public int GetPriceType()
		{
			return m_PriceType;
		}

		private System.Collections.ArrayList GetOfferings()
		{
			return null;
		}
		private System.Collections.ArrayList GetModelListByOffering(string FamilyName)
		{
			return null;
		}

	}
}
