namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Amount of trades.
    /// </summary>
    public enum AmountOfTrades
    {
        /// <summary>
        /// More than 40 times.
        /// </summary>
        MoreThan40Times,

        /// <summary>
        /// From 20 to 30 times.
        /// </summary>
        From20To30Times,

        /// <summary>
        /// Up to 20 times.
        /// </summary>
        UpTo20Times,

        /// <summary>
        /// Never.
        /// </summary>
        Never,

        /// <summary>
        /// Not specified.
        /// </summary>
        NotSpecified
    }
}
