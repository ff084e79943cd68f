namespace Mobile.Views.Drawings.ShapeRenderers
{
    /// <summary>Container key of the TextFrameRenderer; no code of the project calls a member of it yet.</summary>
    public interface ITextFrameRenderer
    {
    }
}
