/*
 * Adds no members; it gives beam interaction its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    public interface IBeamInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
