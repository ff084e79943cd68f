/*
 * Adds no members; it gives the ellipse placement strategy its own type to be exported and
 * resolved as.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
    public interface IEllipseDrawingPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
