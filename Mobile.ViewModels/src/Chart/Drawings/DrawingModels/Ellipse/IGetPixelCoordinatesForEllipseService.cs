/*
 * Given an ellipse model, one of its shapes and a new position, returns a pair of pixel
 * coordinates in which either element may be null.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse {

    public interface IGetPixelCoordinatesForEllipseService {
        ValueTuple<PixelCoordinates?, PixelCoordinates?> CalculatePixelCoordinates(IEllipseRenderingModel ellipseRenderingModel, IShape shape, PixelCoordinates newCoordinates);
    }
}
