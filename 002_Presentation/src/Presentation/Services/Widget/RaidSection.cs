/*
 * Index of a storage section: internal, external, fibre channel, tape, or expansion.
 */
namespace DRARATEC.Presentation.Services.Widget
{
	internal enum RaidSection
	{
		INTERNAL_STORAGE	= 0,
		EXTERNAL_STORAGE	= 1,
		FIBRE_CHANNEL		= 2,
		TAPE_DRIVE			= 3,
		BC_EXPANSION		= 4
	}
}
