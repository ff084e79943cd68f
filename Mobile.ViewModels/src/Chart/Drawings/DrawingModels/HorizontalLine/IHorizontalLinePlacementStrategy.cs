/*
 * An empty interface that names horizontal line placement and adds no members to
 * IDrawingPlacementStrategy.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine
{
    public interface IHorizontalLinePlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
