/*
 * Declares RayShapeRenderer as a sealed class that implements IRayShapeRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class RayShapeRenderer : IRayShapeRenderer
    {
    }
}
