/*
 * Marker interface that gives the rectangle its own injectable type for the shared drawing
 * placement contract.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
    public interface IRectangleDrawingPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
