/*
 * Declares TriangleRenderer as a sealed class that implements ITriangleRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class TriangleRenderer : ITriangleRenderer
    {
    }
}
