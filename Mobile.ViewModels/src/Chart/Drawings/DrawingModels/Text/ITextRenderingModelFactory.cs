/*
 * Declares a factory that builds a text rendering model from a UI-thread text drawing and the A
 * and C pixel coordinates. The result is annotated as never null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
	public interface ITextRenderingModelFactory
	{
		[NotNull] ITextRenderingModel Create(IUIThreadText uiThreadText, PixelCoordinates aPixelCoordinates, 
			PixelCoordinates cPixelCoordinates);
	}
}
