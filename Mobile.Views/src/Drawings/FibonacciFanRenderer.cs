/*
 * Declares FibonacciFanRenderer as a sealed class that implements IFibonacciFanRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class FibonacciFanRenderer : IFibonacciFanRenderer
    {
    }
}
