/*
 * Marker interface tying Fibonacci time zones to the general interaction strategy contract.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciTimezones
{
    public interface IFibonacciTimezonesInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
