/*
 * Generic duplicate helper that takes a start point plus a width and height in dp, and a factory
 * that receives two pixel coordinates and whose result type it returns.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels {

    public interface IDuplicateOnePointAndOneDevicePxPointRenderingModelService {
        T Duplicate<T>(
            IUIThreadTransformationsProvider uiThreadTransformationsProvider,
            IPoint startPoint,
            double widthInDp,
            double heightInDp,
            Func<PixelCoordinates, PixelCoordinates, T> func);
    }
}
