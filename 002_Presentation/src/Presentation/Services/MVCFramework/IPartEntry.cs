/*
 * Tree node for parts: it holds child entries and says whether it is a part or a category.
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public interface IPartEntry
	{
		void AddChild(IPartEntry entry);
		PartCollection GetChildParts();
		EntryType get_EntryType();
		void set_EntryType(EntryType type);
	}
}
