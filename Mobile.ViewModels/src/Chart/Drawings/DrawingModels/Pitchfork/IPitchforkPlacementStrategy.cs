/*
 * An empty interface that names pitchfork placement; it adds no members.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Pitchfork
{
    public interface IPitchforkPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
