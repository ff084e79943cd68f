namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes how a child UIElement should be aligned horizontally
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Center is 0, so a default value of this type means centered, not left.
        /// </summary>
        Center = 0,
        Left = 1,
        Right = 2,
        Stretch = 3,
    }
}
