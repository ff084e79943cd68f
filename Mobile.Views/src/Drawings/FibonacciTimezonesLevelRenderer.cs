/*
 * Declares FibonacciTimezonesLevelRenderer as a sealed class that implements
 * IFibonacciTimezonesLevelRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciTimezonesLevelRenderer : IFibonacciTimezonesLevelRenderer
    {
    }
}
