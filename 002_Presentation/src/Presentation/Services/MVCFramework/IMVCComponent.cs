/*
 * Base MVC contract: components hold listeners, raise events identified by an integer type, and
 * map each event type to a registered handler.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public interface IMVCComponent
	{
		void AddListener(IMVCComponent mvcComponent);
		void FireEvent(int eventType, IMVCComponent sender, MVCArgs args);
		bool ProcessEvent(int eventType, IMVCComponent sender, MVCArgs args);
		void RegisterHandler(int eventType, EventProcessor eventProcessor);
		void RemoveListener(IMVCComponent mvcComponent);
	}
}
