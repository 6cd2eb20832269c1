/*
 * Tags a part-tree entry as either a part (0) or a category (1).
 */
namespace DRARATEC.Presentation.Services.MVCFramework
{
	public enum EntryType
	{
		PartEntry		= 0,
		CategoryEntry	= 1
	}
}
