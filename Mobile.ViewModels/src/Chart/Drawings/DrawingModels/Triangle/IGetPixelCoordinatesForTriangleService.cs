/*
 * Declares how a triangle's three nullable pixel coordinates follow from moving one of its shapes
 * to a new position. A separate calculation handles the prototype.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
	public interface IGetPixelCoordinatesForTriangleService
	{
		(PixelCoordinates?, PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(
			ITriangleRenderingModel renderingModel, IShape shape, PixelCoordinates newCoordinates);
		(PixelCoordinates?, PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinatesForPrototype(
			ITriangleRenderingModel renderingModel, IShape shape, PixelCoordinates newCoordinates);
	}
}
