namespace Core.Tools.Chart
{
    /// <summary>
    /// Describes the directions that stack panels lay out their contentand is used in Grids.
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// Horizontal is the first member, so it is the default value.
        /// </summary>
        Horizontal,
        Vertical,
    }
}
