/*
 * Declares HorizontalLineRenderer as a sealed class that implements IHorizontalLineRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class HorizontalLineRenderer : IHorizontalLineRenderer
    {
    }
}
