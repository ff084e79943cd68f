/*
 * Declares FibonacciArcLevelRenderer as a sealed class that implements IFibonacciArcLevelRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciArcLevelRenderer : IFibonacciArcLevelRenderer
    {
    }
}
