/*
 * Declares ThreePointsPolylineFrameRenderer as a sealed class implementing
 * IThreePointsPolylineFrameRenderer.
 */
namespace Mobile.Views.Drawings.ShapeRenderers
{
    public sealed class ThreePointsPolylineFrameRenderer : IThreePointsPolylineFrameRenderer
    {
    }
}
