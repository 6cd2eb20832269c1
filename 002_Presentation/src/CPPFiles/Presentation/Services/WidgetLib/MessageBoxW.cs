/*
 * Wraps a message box as a widget: Initialize creates the WidgetImpl, and every listener,
 * event-firing and handler-registration override hands straight to it, so Initialize must run
 * before any of them. RegisterEvents routes MESSAGES_UPDATE_EVENT to On_DisplayMessage, and the
 * widget's name is kept in m_sName.
 */
namespace DRARATEC.Presentation.Services.Widget 
{
	using System.Windows.Forms;
	using DRARATEC.Presentation.Services.MVCFramework;
		partial class MessageBoxW :MessageBox, IWidget
	{
		public void Initialize()
		{
			// Every forwarding method below uses this object, so calling one before Initialize
			// would throw a NullReferenceException.
			this.m_WidgetImpl = new WidgetImpl();
		}

		public override void AddListener(IMVCComponent mvcComponent)
		{
			m_WidgetImpl.AddListener(mvcComponent);
		}


		public override void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			m_WidgetImpl.FireEvent(eventType, sender, args);
		}

		public override bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			return(m_WidgetImpl.ProcessEvent(eventType, sender, args));
		}

		public override void RegisterHandler(int eventType, EventProcessor eventProcessor)
		{
			m_WidgetImpl.RegisterHandler(eventType, eventProcessor);
		}
	
		public override void RemoveListener(IMVCComponent mvcComponent)
		{
			m_WidgetImpl.RemoveListener(mvcComponent);
		}

		public void RegisterEvents()
		{
			this.RegisterHandler(MenuCmdEvents.MESSAGES_UPDATE_EVENT, new EventProcessor(this.On_DisplayMessage));
		}

		public override void LoadWidget()
		{

		}
		public  override void SetName(string sName)
		{
			m_sName = sName;
		}
		public override string GetName()
		{
			return(m_sName);
		}

// Attributes
		private WidgetImpl m_WidgetImpl;	//Holds references
		private string m_sName; //name of the widget
	}
}
