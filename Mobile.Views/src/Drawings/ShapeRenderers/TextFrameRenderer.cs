/*
 * Declares TextFrameRenderer as a sealed class that implements ITextFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class TextFrameRenderer : ITextFrameRenderer
    {
    }
}
