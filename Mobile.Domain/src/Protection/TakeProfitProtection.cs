namespace Mobile.Domain.Protection
{
    /// <summary>
    /// A take profit set either as a distance in pips from the entry price (relative) or as a price (absolute).
    /// </summary>
    public struct TakeProfitProtection
    {
        private TakeProfitProtection(decimal? pips, decimal? price)
        {
            Pips = pips;
            Price = price;
        }

        public decimal? Pips { get; }

        public decimal? Price { get; }

        public bool IsRelative => Pips.HasValue;

        /// <summary>
        /// No pips means no take profit.
        /// </summary>
        public static TakeProfitProtection? FromRelativeTakeProfit(decimal? pips)
        {
            return pips.HasValue ? new TakeProfitProtection(pips, null) : (TakeProfitProtection?)null;
        }

        public static TakeProfitProtection? FromAbsoluteTakeProfit(decimal? price)
        {
            return price.HasValue ? new TakeProfitProtection(null, price) : (TakeProfitProtection?)null;
        }
    }
}
