/*
 * Builds ellipse rendering models in two ways: from a UI-thread ellipse with the screen bounds and
 * a transformations provider, or from the ellipse plus explicit pixel coordinates for its A and C
 * points.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse {

    public interface IEllipseCreateRenderingModelService {
        IEllipseRenderingModel CreateRenderingModel(IUIThreadEllipse uiThreadEllipse, Bounds screenBounds, IUIThreadTransformationsProvider uiThreadTransformationsProvider);

        IEllipseRenderingModel Create(IUIThreadEllipse uiThreadEllipse, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
    }
}
