/*
 * Declares ThreePointsLineRenderer as a sealed class that implements IThreePointsLineRenderer.
 */
namespace Mobile.Views.Drawings
{
    public sealed class ThreePointsLineRenderer : IThreePointsLineRenderer
    {
    }
}
