/*
 * Lets concrete placement strategies work with typed drawings and rendering models, while callers
 * use the untyped IDrawingPlacementStrategy. Each explicit interface method converts its arguments
 * with CastTo and forwards them to the matching protected abstract method. Subclasses therefore
 * implement only the typed set and never handle the untyped interface.
 */
using Core.Tools.Extensions;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement
{
    /// <summary>
    /// Typed base for placement strategies: the interface methods cast their arguments to TDrawing
    /// and TRenderingModel and forward them to the typed overloads.
    /// </summary>
    public abstract class DrawingPlacementStrategyBase<TDrawing, TRenderingModel> : IDrawingPlacementStrategy
        where TDrawing : class, IUIThreadDrawing
        where TRenderingModel : class, IRenderingModel
    {
        /// <summary>
        /// Builds the model shown before any point is placed. Whatever it returns is cast back to
        /// TRenderingModel when the other three methods receive it.
        /// </summary>
        protected abstract TRenderingModel CreatePrototypeRenderingModel(TDrawing drawing,
                                                                         Bounds screenBounds,
                                                                         IUIThreadTransformationsProvider transformationsProvider,
                                                                         IThreadSafeChartSymbol threadSafeSymbol);

        /// <summary>
        /// Moves whichever point is current to the new pixel center.
        /// </summary>
        protected abstract void MoveCurrentPoint(TRenderingModel renderingModel,
                                                 PixelCoordinates newCenterCoordinates,
                                                 IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                                 Bounds screenBounds);

        /// <summary>
        /// Commits the current point; the subclass decides which point, if any, becomes current
        /// next.
        /// </summary>
        protected abstract void PlaceCurrentPoint(TRenderingModel renderingModel);

        /// <summary>
        /// Reports whether all points have been placed.
        /// </summary>
        protected abstract bool IsDrawingFinished(TRenderingModel renderingModel);

        IRenderingModel IDrawingPlacementStrategy.CreatePrototypeRenderingModel(IUIThreadDrawing drawing,
                                                                                Bounds screenBounds,
                                                                                IUIThreadTransformationsProvider transformationsProvider,
                                                                                IThreadSafeChartSymbol threadSafeSymbol)
        {
            // The drawing must be a TDrawing; a mismatch is left to CastTo.
            return CreatePrototypeRenderingModel(drawing.CastTo<TDrawing>(), screenBounds, transformationsProvider, threadSafeSymbol);
        }

        void IDrawingPlacementStrategy.MoveCurrentPoint(IRenderingModel renderingModel,
                                                        PixelCoordinates newCenterCoordinates,
                                                        IUIThreadTransformationsProvider uiThreadTransformationsProvider,
                                                        Bounds screenBounds)
        {
            // The rendering model must be a TRenderingModel, which holds for models produced by
            // the prototype method.
            MoveCurrentPoint(renderingModel.CastTo<TRenderingModel>(), newCenterCoordinates, uiThreadTransformationsProvider, screenBounds);
        }

        void IDrawingPlacementStrategy.PlaceCurrentPoint(IRenderingModel renderingModel)
        {
            PlaceCurrentPoint(renderingModel.CastTo<TRenderingModel>());
        }

        /// <summary>
        /// The interface name differs from the typed one: IsDrawingPlacementFinished forwards to
        /// IsDrawingFinished.
        /// </summary>
        bool IDrawingPlacementStrategy.IsDrawingPlacementFinished(IRenderingModel renderingModel)
        {
            return IsDrawingFinished(renderingModel.CastTo<TRenderingModel>());
        }
    }
}
