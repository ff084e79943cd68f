/*
 * Declares two ways to build a rectangle rendering model from a UI-thread rectangle. One works
 * from screen bounds with a transformations provider; the other works directly from the A and C
 * pixel coordinates.
 */
using System.Diagnostics.CodeAnalysis;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
	public interface IRectangleCreateRenderingModelService
	{
		IRectangleRenderingModel CreateRenderingModel(IUIThreadRectangle uiThreadRectangle, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider);
		IRectangleRenderingModel Create(IUIThreadRectangle uiThreadRectangle, 
			PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
	}
}
