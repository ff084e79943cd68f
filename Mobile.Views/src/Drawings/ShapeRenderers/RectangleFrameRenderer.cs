/*
 * Declares RectangleFrameRenderer as a sealed class that implements IRectangleFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class RectangleFrameRenderer : IRectangleFrameRenderer
    {
    }
}
