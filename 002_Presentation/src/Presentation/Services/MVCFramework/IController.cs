/*
 * Controller contract: an MVC component with a parent link and named children. Events can be
 * passed down to a child by name, up to the parent, or forwarded.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public interface IController : IMVCComponent
	{
		void Destroy();
		void AddChild(string name, IController controller);
		void DelegateToChild(string name, int eventType, IMVCComponent sender, MVCArgs args);
		bool DelegateToParent(int eventType, IMVCComponent sender, MVCArgs args);
		void RemoveChild(string name);
		void SetParent(IController controller);
		void Forward(int eventType, IMVCComponent sender, MVCArgs args);
	}
}
