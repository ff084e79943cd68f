namespace Mobile.Views.Drawings.ShapeRenderers
{
    /// <summary>Container key of the ThreePointsPolylineFrameRenderer; no code of the project calls a member of it yet.</summary>
    public interface IThreePointsPolylineFrameRenderer
    {
    }
}
