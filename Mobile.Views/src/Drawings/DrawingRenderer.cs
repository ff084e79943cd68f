/*
 * Declares DrawingRenderer as a sealed class that implements IDrawingRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class DrawingRenderer : IDrawingRenderer
    {
    }
}
