/*
 * Declares RectangleRenderer as a sealed class that implements IRectangleRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class RectangleRenderer : IRectangleRenderer
    {
    }
}
