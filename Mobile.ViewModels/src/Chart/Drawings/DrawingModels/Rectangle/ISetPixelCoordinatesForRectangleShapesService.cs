/*
 * Declares a service that positions a rectangle rendering model's shapes from only the A and C
 * pixel coordinates.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public interface ISetPixelCoordinatesForRectangleShapesService
	{
		void SetPixelCoordinatesForPoints(IRectangleRenderingModel rectangleRenderingModel,
			PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
	}
}
