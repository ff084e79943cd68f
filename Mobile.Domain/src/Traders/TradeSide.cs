namespace Mobile.Domain.Traders
{
    public enum TradeSide
    {
        Buy,
        Sell,

        /// <summary>
        /// A long position is a buy.
        /// </summary>
        Long = Buy
    }

    public static class TradeSideExtensions
    {
        /// <summary>
        /// The opposite side: the side that closes a position of this side.
        /// </summary>
        public static TradeSide Invert(this TradeSide tradeSide)
        {
            return tradeSide == TradeSide.Buy ? TradeSide.Sell : TradeSide.Buy;
        }
    }
}
