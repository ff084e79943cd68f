/*
 * Declares BeamRenderer as a sealed class that implements IBeamRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class BeamRenderer : IBeamRenderer
    {
    }
}
