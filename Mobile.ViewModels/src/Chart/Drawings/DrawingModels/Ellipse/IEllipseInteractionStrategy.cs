/*
 * Adds no members; it only names the ellipse's interaction strategy as its own type.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Ellipse
{
    public interface IEllipseInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
