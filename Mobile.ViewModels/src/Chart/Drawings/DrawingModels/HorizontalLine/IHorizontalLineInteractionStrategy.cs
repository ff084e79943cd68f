/*
 * An empty interface that names the horizontal line's interaction strategy; it adds no members.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.HorizontalLine
{
    public interface IHorizontalLineInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
