/*
 * Declares ArrowLineRenderer as a sealed class that implements IArrowLineRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class ArrowLineRenderer : IArrowLineRenderer
    {
    }
}
