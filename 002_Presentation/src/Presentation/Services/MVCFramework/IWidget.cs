/*
 * A view-side MVC component with a settable name and a load step.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public interface IWidget : IMVCComponent
	{
		void LoadWidget();
		void SetName(string sName);
		string GetName();
	}
}
