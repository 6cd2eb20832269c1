/*
 * EventManager variant for views: it forwards only events whose args are marked EVENT_OUTGOING,
 * the reverse of ModelImpl, and otherwise keeps a name and an empty LoadWidget.
 */
using DRARATEC.Presentation.Services.MVCFramework;
namespace DRARATEC.Presentation.Services.Widget
{
	internal class WidgetImpl : DRARATEC.Presentation.Services.MVCFramework.EventManager
		,DRARATEC.Presentation.Services.MVCFramework.IWidget
	{
		protected string m_sName;

		public WidgetImpl()
		{
		}

		public override void AddListener(DRARATEC.Presentation.Services.MVCFramework.IMVCComponent mvcComponent)
		{
			base.AddListener(mvcComponent);
		}

		public override void FireEvent(int eventType, DRARATEC.Presentation.Services.MVCFramework.IMVCComponent sender, DRARATEC.Presentation.Services.MVCFramework.MVCArgs args)
		{
			// If the widget fire an event, the event should be
			//FROM_VIEW to the controller.
			if(args.GetEventType() == (int) MVC_EVENT.EVENT_OUTGOING)
			{
				base.FireEvent(eventType, sender, args);
			}
		}

		public virtual void LoadWidget()
		{
		}

		public virtual void SetName(string sName)
		{
			m_sName = sName;
		}

		public virtual string GetName()
		{
			return m_sName;
		}
	}
}
