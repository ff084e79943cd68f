/*
 * Marker interface tying the Fibonacci retracement to the general interaction strategy contract.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciRetracement
{
    public interface IFibonacciRetracementInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
