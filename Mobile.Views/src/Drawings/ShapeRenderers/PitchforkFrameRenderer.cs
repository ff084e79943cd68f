/*
 * Declares PitchforkFrameRenderer as a sealed class that implements IPitchforkFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class PitchforkFrameRenderer : IPitchforkFrameRenderer
    {
    }
}
