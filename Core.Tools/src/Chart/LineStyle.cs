namespace Core.Tools.Chart
{
    /// <summary>
    /// Dash patterns follow the solid line; new members should go at the end to keep existing
    /// values.
    /// </summary>
    public enum LineStyle
    {
        // Summary:
        //     A setting that draws a solid line.
        Solid,
        Dots,
        DotsRare,
        DotsVeryRare,
        LinesDots,
        Lines,
    }
}
