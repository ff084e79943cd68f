/*
 * Sets the pixel coordinates of the ellipse model's shapes from its A and C points.
 */
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse {

    public interface ISetPixelCoordinatesForEllipseShapesService {
        void SetPixelCoordinatesForPoints(IEllipseRenderingModel ellipseRenderingModel, PixelCoordinates aPixelCoordinates, PixelCoordinates cPixelCoordinates);
    }
}
