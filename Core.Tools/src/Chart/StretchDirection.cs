namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes how content should be scaled to fit dimensions of the parent.
    /// </summary>
    public enum StretchDirection
    {
        /// <summary>
        /// Limits scaling to growing only, shrinking only, or both.
        /// </summary>
        UpOnly,
        DownOnly,
        Both,
    }
}
