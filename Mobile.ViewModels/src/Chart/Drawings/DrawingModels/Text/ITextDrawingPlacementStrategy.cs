/*
 * Marker interface that gives the text box its own injectable type for the shared drawing
 * placement contract.
 */
using Mobile.ViewModels.Chart.Drawings.DrawingModels.DrawingPlacement;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Text
{
    public interface ITextDrawingPlacementStrategy : IDrawingPlacementStrategy
    {
    }
}
