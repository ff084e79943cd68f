/*
 * Marker interface tying the Fibonacci fan to the general interaction strategy contract.
 */
namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.FibonacciFan
{
    public interface IFibonacciFanInteractionStrategy : IRenderingModelInteractionStrategy
    {
    }
}
