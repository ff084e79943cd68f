/*
 * Declares a factory that builds a rectangle rendering model from a UI-thread rectangle and the A
 * and C pixel coordinates. The result is annotated as never null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public interface IRectangleRenderingModelFactory
	{
		[NotNull] IRectangleRenderingModel Create(IUIThreadRectangle uiThreadRectangle, PixelCoordinates aPixelCoordinates, 
			PixelCoordinates cPixelCoordinates);
	}
}
