namespace Mobile.Domain.Localization
{
    /// <summary>
    /// Explicit values 0 and 1 keep stored or compared numbers stable.
    /// </summary>
    public enum CultureChangeType
    {
        /// <summary>
        ///     User take action
        /// </summary>
        ByUser = 0,

        /// <summary>
        ///     System initiate or auto
        /// </summary>
        Automatically = 1,

        /// <summary>
        ///     Taken from the user's profile on the server
        /// </summary>
        ChangedByServer = 2,
        Unknown = 3,
    }
}
