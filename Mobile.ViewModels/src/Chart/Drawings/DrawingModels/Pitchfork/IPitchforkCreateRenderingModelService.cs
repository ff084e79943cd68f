/*
 * Declares two ways to build a pitchfork rendering model from a UI-thread pitchfork. One works
 * from screen bounds and a transformations provider; the other takes the A, B and C pixel
 * coordinates already computed.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
	public interface IPitchforkCreateRenderingModelService
	{
		IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, Bounds screenBounds,
			IUIThreadTransformationsProvider uiThreadTransformationsProvider);
		IPitchforkRenderingModel Create(IUIThreadPitchfork uiThreadPitchfork, PixelCoordinates aPixelCoordinates,
			PixelCoordinates bPixelCoordinates, PixelCoordinates cPixelCoordinates);
	}
}
