/*
 * Declares a service that writes the A, B and C pixel coordinates onto a pitchfork rendering
 * model's shapes.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface ISetPixelCoordinatesForPitchforkShapesService
	{
		void SetPixelCoordinatesForPoints(IPitchforkRenderingModel pitchforkRenderingModel,
			PixelCoordinates aCoordinates, PixelCoordinates bCoordinates, PixelCoordinates cCoordinates);
	}
}
