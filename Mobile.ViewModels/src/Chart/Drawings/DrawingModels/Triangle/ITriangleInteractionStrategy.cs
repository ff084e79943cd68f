/*
 * Marks triangle interaction strategies; it adds no members to its base.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Triangle
{
    public interface ITriangleInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
