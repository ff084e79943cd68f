namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes how a child UIElement should be aligned vertically
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Center is 0, so a default value of this type means centered, not top.
        /// </summary>
        Center = 0,
        Top = 1,
        Bottom = 2,
        Stretch = 3,
    }
}
