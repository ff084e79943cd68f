/*
 * Marker interface that lets the rectangle's interaction strategy be injected by its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Rectangle
{
    public interface IRectangleInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
