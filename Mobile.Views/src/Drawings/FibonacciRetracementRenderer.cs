/*
 * Declares FibonacciRetracementRenderer as a sealed class that implements
 * IFibonacciRetracementRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciRetracementRenderer : IFibonacciRetracementRenderer
    {
    }
}
