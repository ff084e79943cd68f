/*
 * Marker contract that lets the vertical line's interaction strategy be resolved by its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.VerticalLine
{
    public interface IVerticalLineInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
