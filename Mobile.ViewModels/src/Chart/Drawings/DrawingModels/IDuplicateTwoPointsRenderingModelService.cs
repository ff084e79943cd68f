/*
 * Generic duplicate helper for two-point drawings: it takes start and end points and a factory
 * that receives two pixel coordinates, and returns the factory's result type.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels {

    public interface IDuplicateTwoPointsRenderingModelService {
        T Duplicate<T>(
            IUIThreadTransformationsProvider uiThreadTransformationsProvider,
            IPoint startPoint,
            IPoint endPoint,
            Func<PixelCoordinates, PixelCoordinates, T> func);
    }
}
