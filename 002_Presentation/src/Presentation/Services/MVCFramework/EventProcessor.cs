/*
 * Signature every MVC event handler has: the component that raised the event, plus its arguments.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public delegate void EventProcessor(IMVCComponent sender, MVCArgs args);
}
