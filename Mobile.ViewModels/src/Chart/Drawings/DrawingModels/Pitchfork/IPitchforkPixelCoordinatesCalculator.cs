/*
 * Derives extra pitchfork pixel points. X is computed from A and B and depends on the pitchfork
 * type; D is computed from B and C alone.
 */
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IPitchforkPixelCoordinatesCalculator
	{
		PixelCoordinates CalculateXCoordinates(PitchforkType pitchforkType,
			PixelCoordinates aCoordinates, PixelCoordinates bCoordinates);
		PixelCoordinates CalculateDCoordinates(PixelCoordinates bCoordinates, 
			PixelCoordinates cCoordinates);
	}
}
