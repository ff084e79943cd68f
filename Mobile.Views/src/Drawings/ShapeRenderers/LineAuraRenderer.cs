/*
 * Declares LineAuraRenderer as a sealed class that implements ILineAuraRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class LineAuraRenderer : ILineAuraRenderer
    {
    }
}
