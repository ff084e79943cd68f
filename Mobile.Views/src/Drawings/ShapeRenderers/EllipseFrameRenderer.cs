/*
 * Declares EllipseFrameRenderer as a sealed class that implements IEllipseFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class EllipseFrameRenderer : IEllipseFrameRenderer
    {
    }
}
