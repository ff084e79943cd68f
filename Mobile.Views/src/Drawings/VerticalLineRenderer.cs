/*
 * Declares VerticalLineRenderer as a sealed class that implements IVerticalLineRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class VerticalLineRenderer : IVerticalLineRenderer
    {
    }
}
