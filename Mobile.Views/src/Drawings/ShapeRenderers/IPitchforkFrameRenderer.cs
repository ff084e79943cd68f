namespace Mobile.Views.Drawings.ShapeRenderers
{
    /// <summary>Container key of the PitchforkFrameRenderer; no code of the project calls a member of it yet.</summary>
    public interface IPitchforkFrameRenderer
    {
    }
}
