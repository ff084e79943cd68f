namespace Mobile.Views.Canvas
{
    /// <summary>
    /// Blend mode of a colour filter, applied with the filter's colour as source.
    /// </summary>
    public enum PorterDuffMode
    {
        SrcIn,
        SrcAtop,
        Multiply
    }
}
