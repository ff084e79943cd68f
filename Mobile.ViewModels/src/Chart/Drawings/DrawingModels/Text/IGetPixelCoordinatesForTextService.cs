/*
 * Declares how a text drawing's two nullable pixel coordinates follow from moving one of its
 * shapes to a new position.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	public interface IGetPixelCoordinatesForTextService
	{
		(PixelCoordinates?, PixelCoordinates?) CalculatePixelCoordinates(
			ITextRenderingModel rectangleRenderingModel,
			IShape shape, PixelCoordinates newCoordinates);
	}
}
