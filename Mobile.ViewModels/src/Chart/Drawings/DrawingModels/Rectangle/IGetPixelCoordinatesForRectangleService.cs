/*
 * Declares how a rectangle's pixel coordinates follow from moving one of its shapes to a new
 * position. The method returns two nullable results.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public interface IGetPixelCoordinatesForRectangleService
	{
		(PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(
			IRectangleRenderingModel rectangleRenderingModel, 
			IShape shape, PixelCoordinates newCoordinates);
	}
}
