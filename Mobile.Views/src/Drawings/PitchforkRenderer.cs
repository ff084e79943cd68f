/*
 * Declares PitchforkRenderer as a sealed class that implements IPitchforkRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class PitchforkRenderer : IPitchforkRenderer
    {
    }
}
