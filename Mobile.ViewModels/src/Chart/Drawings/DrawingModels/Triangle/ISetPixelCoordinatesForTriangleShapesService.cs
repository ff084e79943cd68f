/*
 * Declares a service that positions a triangle rendering model's shapes from its A, B and C pixel
 * coordinates.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public interface ISetPixelCoordinatesForTriangleShapesService
	{
		void SetPixelCoordinatesForPoints(ITriangleRenderingModel triangleRenderingModel,
			PixelCoordinates pixelACoordinates, PixelCoordinates pixelBCoordinates, PixelCoordinates pixelCCoordinates);
	}
}
