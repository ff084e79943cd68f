/*
 * Marker interface tying the Fibonacci expansion to the general interaction strategy contract.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciExpansion
{
    public interface IFibonacciExpansionInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
