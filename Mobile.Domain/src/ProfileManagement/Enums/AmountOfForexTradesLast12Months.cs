namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// How many Foreign Exchange, Spot Metals or CFD Trades made in last 12 months.
    /// </summary>
    public enum AmountOfForexTradesLast12Months
    {
        /// <summary>
        /// Range 1; up to 20 Trades
        /// </summary>
        Range1,

        /// <summary>
        /// Range 2; between 21 and 40
        /// </summary>
        Range2,

        /// <summary>
        /// Range 3; between 41 and 60
        /// </summary>
        Range3,

        /// <summary>
        /// Range 4; between 61 and 80
        /// </summary>
        Range4,

        /// <summary>
        /// Range 5; between 81 and 120
        /// </summary>
        Range5,

        /// <summary>
        /// Range 6; between 121 and 150
        /// </summary>
        Range6,

        /// <summary>
        /// Range 7; between 151 and 300
        /// </summary>
        Range7,

        /// <summary>
        /// Range 8; more than 300
        /// </summary>
        Range8,

        // Names of the V1 bands (see EnumWrappers.AmountOfForexTradesLast12Months).
        None = Range1,
        From1To5 = Range2,
        From6To20 = Range3,
        From21To50 = Range4,
        MoreThan50 = Range5,
    }
}
