/*
 * Adds no members; it only gives arrow line placement its own type.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    public interface IArrowLineDrawingPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
