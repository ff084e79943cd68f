/*
 * Declares FibonacciExpansionRenderer as a sealed class that implements
 * IFibonacciExpansionRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciExpansionRenderer : IFibonacciExpansionRenderer
    {
    }
}
