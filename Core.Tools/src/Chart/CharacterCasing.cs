namespace Core.Tools.Chart
{
    /// <summary>
    /// Specifies how to handle capitalization and lowercase characters.
    /// </summary>
    public enum CharacterCasing
    {
        /// <summary>
        /// The content is displayed as is.
        /// </summary>
        Normal,

        /// <summary>
        /// All the content is displayed in small caps.
        /// </summary>
        Lower,

        /// <summary>
        /// All the content is displayed in capitals.
        /// </summary>
        Upper
    }
}
