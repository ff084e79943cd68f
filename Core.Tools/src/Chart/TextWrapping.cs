namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes whether the content is wrapped or not.
    /// </summary>
    public enum TextWrapping
    {
        /// <summary>
        /// WrapWithOverflow is 0 and so is the default value, not NoWrap.
        /// </summary>
        WrapWithOverflow,
        NoWrap,
        Wrap,
    }
}
