/*
 * Declares ArcShapeRenderer as a sealed class that implements IArcShapeRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class ArcShapeRenderer : IArcShapeRenderer
    {
    }
}
