namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes whether or not scroll bars are displayed.
    /// </summary>
    public enum ScrollBarVisibility
    {
        /// <summary>
        /// Disabled is the default value, not Auto.
        /// </summary>
        Disabled,
        Auto,
        Hidden,
        Visible
    }
}
