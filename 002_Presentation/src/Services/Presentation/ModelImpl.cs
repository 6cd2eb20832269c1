/*
 * EventManager variant for models whose FireEvent forwards only args marked EVENT_INCOMING and
 * silently drops all others; null args throw NullReferenceException.
 */
using DRARATEC.Services.Database;
namespace DRARATEC.Presentation.Services.MVCFramework
{
	internal class ModelImpl : EventManager, IModel
	{
		public override void AddListener(IMVCComponent mvcComponent)
		{
			base.AddListener(mvcComponent);
		}

		public override void FireEvent(int eventType, IMVCComponent sender, MVCArgs args)
		{
			if(args.GetEventType() == (int)MVC_EVENT.EVENT_INCOMING)
			{
				base.FireEvent(eventType, sender, args);
			}
		}
	}
}
