/*
 * Declares two ways to build a text rendering model from a UI-thread text drawing. One works from
 * screen bounds and a transformations provider; the other works directly from the A and C pixel
 * coordinates.
 */
using System.Diagnostics.CodeAnalysis;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	public interface ITextCreateRenderingModelService
	{
		ITextRenderingModel CreateRenderingModel(IUIThreadText uiThreadText, Bounds screenBounds, 
			IUIThreadTransformationsProvider uiThreadTransformationsProvider);
		ITextRenderingModel Create(IUIThreadText uiThreadText, PixelCoordinates aPixelCoordinates, 
			PixelCoordinates cPixelCoordinates);
	}
}
