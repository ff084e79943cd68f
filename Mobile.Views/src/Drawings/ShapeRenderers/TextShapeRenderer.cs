/*
 * Declares TextShapeRenderer as a sealed class that implements ITextShapeRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class TextShapeRenderer : ITextShapeRenderer
    {
    }
}
