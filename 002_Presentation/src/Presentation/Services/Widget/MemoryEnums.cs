/*
 * Index values for memory settings: interleaving ways, protection options, preference (cost,
 * performance, mirroring), and which of those three sections is meant.
 */
namespace DRARATEC.Presentation.Services.Widget
{
	internal enum MemoryInterleavingEntry
	{
		TWO_WAY_ENTRY	= 0,
		FOUR_WAY_ENTRY	= 1
	}

	internal enum MemoryOptionEntry
	{
		NONE_ENTRY		= 0,
		MIRRORING_ENTRY	= 1,
		HOT_SPARE_ENTRY	= 2,
		CHIPKILL_ENTRY	= 3
	}

	internal enum MemoryPreferencesEntry
	{
		COST_ENTRY			= 0,
		PERFORMANCE_ENTRY	= 1,
		MIRRORING_ENTRY		= 2
	}

	internal enum MemorySection
	{
		MEMORY_OPTION_SECTION		= 0,
		MEMORY_INTERLEAVING_SECTION	= 1,
		MEMORY_PREFERENCES_SECTION	= 2
	}
}
