/*
 * Contract for placing a new drawing point by point: build a prototype rendering model for the
 * drawing, move its current point to a new pixel center, fix that point, and ask whether every
 * point has been placed.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement {

    public interface IDrawingPlacementStrategy {
        IRenderingModel CreatePrototypeRenderingModel(IUIThreadDrawing drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol);

        void MoveCurrentPoint(IRenderingModel renderingModel, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds);

        void PlaceCurrentPoint(IRenderingModel renderingModel);

        /// <summary>
        /// Callers can check this after each PlaceCurrentPoint to know when placement is complete.
        /// </summary>
        bool IsDrawingPlacementFinished(IRenderingModel renderingModel);
    }
}
