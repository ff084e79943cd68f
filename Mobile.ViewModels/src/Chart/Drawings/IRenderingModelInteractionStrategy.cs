/*
 * Per-drawing-type strategy that creates rendering models, including models for duplicated
 * drawings, updates them from UI-thread drawings, updates drawing points from models, moves
 * shapes, reacts to transformation changes and finds the shape under a tap.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.Shapes;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IRenderingModelInteractionStrategy {
        /// <summary>
        /// The drawing type this strategy serves, which matches the key that the strategy provider
        /// looks up.
        /// </summary>
        UIThreadDrawingType DrawingType { get; }

        IRenderingModel CreateRenderingModel(IUIThreadDrawing drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol);

        /// <summary>
        /// Receives both the new drawing and the drawing it was duplicated from.
        /// </summary>
        IRenderingModel CreateRenderingModelForDuplicatedDrawing(IUIThreadDrawing newUiThreadDrawing, IUIThreadDrawing originalUiThreadDrawing, Bounds screenBounds, IUIThreadTransformationsProvider uiThreadTransformationsProvider, IThreadSafeChartSymbol threadSafeSymbol);

        void UpdateRenderingModel(IRenderingModel renderingModel, IUIThreadDrawing drawing, IUIThreadTransformationsProvider uiThreadTransformationsProvider, Bounds screenBounds);
        /// <summary>
        /// Unlike UpdateRenderingModel, this method takes no screen bounds.
        /// </summary>
        void UpdateDrawingPoints(IRenderingModel renderingModel, IUIThreadDrawing drawing, IUIThreadTransformationsProvider uiThreadTransformationsProvider);

        void MoveShape(IRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds);

        /// <summary>
        /// Receives the drawing as well as the model, so the model can be rebuilt after the chart's
        /// pixel mapping changes.
        /// </summary>
        void HandleTransformationChanges(IRenderingModel renderingModel, IUIThreadDrawing uiThreadDrawing, IUIThreadTransformationsProvider transformationsProvider, Bounds screenBounds);

        /// <summary>
        /// Returns the shape found at the given pixel position.
        /// </summary>
        IShape GetTappedShape(IRenderingModel renderingModel, PixelCoordinates pixelCoordinates);
    }
}
