/*
 * Declares TextRenderer as a sealed class that implements ITextRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class TextRenderer : ITextRenderer
    {
    }
}
