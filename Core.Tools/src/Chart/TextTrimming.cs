namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes the object behavior when text has overflow.
    /// </summary>
    public enum TextTrimming
    {
        /// <summary>
        /// Values are explicit, so they stay stable when members are reordered.
        /// </summary>
        None = 0,
        CharacterEllipsis = 1,
        WordEllipsis = 2
    }
}
