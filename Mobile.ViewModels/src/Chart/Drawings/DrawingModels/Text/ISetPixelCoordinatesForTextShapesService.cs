/*
 * Declares a service that positions a text rendering model's shapes from only the A and C pixel
 * coordinates.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	public interface ISetPixelCoordinatesForTextShapesService
	{
		void SetPixelCoordinatesForPoints(ITextRenderingModel textRenderingModel,
			PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
	}
}
