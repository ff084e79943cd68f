namespace Mobile.Domain.ProfileManagement.Enums
{
    /// <summary>
    /// How many Stocks Trades made in last 12 months.
    /// </summary>
    public enum AmountOfStocksTradesLast12Months
    {
        /// <summary>
        /// Range 1; up to 30 Trades
        /// </summary>
        Range1,

        /// <summary>
        /// Range 2; between 31 and 40
        /// </summary>
        Range2,

        /// <summary>
        /// Range 3; between 41 and 80
        /// </summary>
        Range3,

        /// <summary>
        /// Range 4; between 81 and 120
        /// </summary>
        Range4,

        /// <summary>
        /// Range 5; more than 120
        /// </summary>
        Range5
    }
}
