/*
 * Declares FibonacciLevelRenderer as a sealed class that implements IFibonacciLevelRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciLevelRenderer : IFibonacciLevelRenderer
    {
    }
}
