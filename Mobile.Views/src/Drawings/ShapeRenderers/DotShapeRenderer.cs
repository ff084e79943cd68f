/*
 * Declares DotShapeRenderer as a sealed class that implements IDotShapeRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class DotShapeRenderer : IDotShapeRenderer
    {
    }
}
