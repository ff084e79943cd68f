namespace Mobile.Views.Drawings
{
    /// <summary>Container key of the RectangleRenderer; no code of the project calls a member of it yet.</summary>
    public interface IRectangleRenderer
    {
    }
}
