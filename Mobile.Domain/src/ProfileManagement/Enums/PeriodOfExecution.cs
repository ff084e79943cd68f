namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Period of time when Trading practical experience is executed.
    /// </summary>
    public enum PeriodOfExecution
    {
        /// <summary>
        /// Never.
        /// </summary>
        Never,

        /// <summary>
        /// In the last year.
        /// </summary>
        InTheLastYear,

        /// <summary>
        /// In the last 2 or 3 years.
        /// </summary>
        InTheLast2Or3Years,

        /// <summary>
        /// More than 3 years ago.
        /// </summary>
        MoreThan3YearsAgo,

        /// <summary>
        /// Not specified.
        /// </summary>
        NotSpecified
    }
}
