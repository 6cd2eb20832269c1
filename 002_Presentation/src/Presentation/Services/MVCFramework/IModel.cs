/*
 * Marks a model as an MVC component; it adds no members.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public interface IModel : IMVCComponent
	{
	}
}
