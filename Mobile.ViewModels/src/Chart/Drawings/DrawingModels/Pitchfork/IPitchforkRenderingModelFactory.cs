/*
 * Declares a factory that builds a pitchfork rendering model from a UI-thread pitchfork and three
 * pixel coordinates. The result is annotated as never null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IPitchforkRenderingModelFactory
	{
		[NotNull] IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, PixelCoordinates aPixelCoordinates,
			PixelCoordinates bPixelCoordinates, PixelCoordinates cPixelCoordinates);
	}
}
