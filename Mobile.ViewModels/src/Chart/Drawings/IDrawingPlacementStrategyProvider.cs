/*
 * Returns the placement strategy for a given UI-thread drawing type.
 */
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IDrawingPlacementStrategyProvider {
        IDrawingPlacementStrategy GetStrategy(UIThreadDrawingType drawingType);
    }
}
