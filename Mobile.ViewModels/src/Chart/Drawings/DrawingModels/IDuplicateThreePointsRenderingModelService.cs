/*
 * Generic duplicate helper for three-point drawings: it takes points A, B and C and a factory that
 * receives three pixel coordinates, and returns the factory's result type.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels {

    public interface IDuplicateThreePointsRenderingModelService {
        T Duplicate<T>(
            IUIThreadTransformationsProvider uiThreadTransformationsProvider,
            IPoint pointA,
            IPoint pointB,
            IPoint pointC,
            Func<PixelCoordinates, PixelCoordinates, PixelCoordinates, T> func);
    }
}
