/*
 * Declares FibonacciTimezonesRenderer as a sealed class that implements
 * IFibonacciTimezonesRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciTimezonesRenderer : IFibonacciTimezonesRenderer
    {
    }
}
