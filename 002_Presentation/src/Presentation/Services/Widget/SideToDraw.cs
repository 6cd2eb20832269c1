/*
 * Which side of the unit to draw: front (0) or rear (1).
 */
namespace DRARATEC.Presentation.Services.Widget
{
	internal enum SideToDraw
	{
		FrontSide	= 0,
		RearSide	= 1
	}
}
