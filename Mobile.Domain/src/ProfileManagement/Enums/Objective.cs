namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// Client's main objective.
    /// </summary>
    public enum Objective
    {
        /// <summary>
        /// Speculative.
        /// </summary>
        Speculative = 1,

        /// <summary>
        /// Hedging.
        /// </summary>
        Hedging = 2,

        /// <summary>
        /// Risk management.
        /// </summary>
        RiskManagement = 3,

        /// <summary>
        /// Diversification.
        /// </summary>
        Diversification = 4,

        /// <summary>
        /// Investment.
        /// </summary>
        Investment = 5
    }
}
