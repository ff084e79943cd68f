/*
 * Adds no members; it gives arrow line interaction its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.TrendLines
{
    public interface IArrowLineInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
