/*
 * Declares FibonacciArcRenderer as a sealed class that implements IFibonacciArcRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciArcRenderer : IFibonacciArcRenderer
    {
    }
}
