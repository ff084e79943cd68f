namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes how content should be scaled to fit dimensions of the parent.
    /// </summary>
    public enum Stretch
    {
        /// <summary>
        /// None is 0, so a default value means the content is not scaled.
        /// </summary>
        None,
        Fill,
        Uniform,
        UniformToFill
    }
}
