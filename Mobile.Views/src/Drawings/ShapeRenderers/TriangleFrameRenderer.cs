/*
 * Declares TriangleFrameRenderer as a sealed class that implements ITriangleFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class TriangleFrameRenderer : ITriangleFrameRenderer
    {
    }
}
