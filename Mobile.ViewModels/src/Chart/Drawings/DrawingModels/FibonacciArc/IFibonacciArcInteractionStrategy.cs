/*
 * Gives the arc interaction strategy its own injectable type; it adds no members.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciArc
{
    public interface IFibonacciArcInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
