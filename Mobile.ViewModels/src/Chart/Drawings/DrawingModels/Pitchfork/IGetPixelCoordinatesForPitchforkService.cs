/*
 * Declares how a pitchfork's pixel positions are recalculated when one of its shapes is moved to
 * new coordinates. A separate method does the same calculation for the prototype.
 */
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	/// <summary>
	/// Each of the three returned positions is nullable, so a caller must handle any of them being
	/// absent.
	/// </summary>
	public interface IGetPixelCoordinatesForPitchforkService
	{
		(PixelCoordinates? starPix, PixelCoordinates? intermediatePix, PixelCoordinates? endPix)
			CalculatePixelCoordinates(
				IPitchforkRenderingModel renderingModel,
				IShape shape,
				PixelCoordinates newCoordinates);

		(PixelCoordinates? starPix, PixelCoordinates? intermediatePix, PixelCoordinates? endPix)
			CalculatePixelCoordinatesForPrototype(
				IPitchforkRenderingModel renderingModel,
				IShape shape,
				PixelCoordinates newCoordinates);
	}
}
