/*
 * Creates an ellipse rendering model from the UI-thread ellipse and the pixel coordinates of its A
 * and C points.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse {

    public interface IEllipseRenderingModelFactory {
        IEllipseRenderingModel Create(IUIThreadEllipse uiThreadEllipse, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
    }
}
