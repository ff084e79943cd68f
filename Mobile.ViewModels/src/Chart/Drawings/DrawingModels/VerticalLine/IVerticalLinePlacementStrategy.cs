/*
 * Marker contract that lets the vertical line's placement strategy be resolved by its own type.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
    public interface IVerticalLinePlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
