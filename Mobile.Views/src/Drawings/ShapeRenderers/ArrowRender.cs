/*
 * Declares ArrowRender as a sealed class that implements IArrowRender.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class ArrowRender : IArrowRender
    {
    }
}
