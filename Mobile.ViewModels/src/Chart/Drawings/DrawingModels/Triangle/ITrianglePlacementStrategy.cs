/*
 * Marks triangle placement strategies; it adds no members to IDrawingPlacementStrategy.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
    public interface ITrianglePlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
