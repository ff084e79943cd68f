/*
 * Declares EllipseRenderer as a sealed class that implements IEllipseRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class EllipseRenderer : IEllipseRenderer
    {
    }
}
