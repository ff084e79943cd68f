/*
 * Declares LineShapeRenderer as a sealed class that implements ILineShapeRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class LineShapeRenderer : ILineShapeRenderer
    {
    }
}
