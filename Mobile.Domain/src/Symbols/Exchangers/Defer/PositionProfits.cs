namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    /// <summary>Gross and net profit of a position; both null while not calculated.</summary>
    public class PositionProfits : IPositionProfits
    {
        public PositionProfits(decimal? grossProfit = null, decimal? netProfit = null)
        {
            GrossProfit = grossProfit;
            NetProfit = netProfit;
        }

        public decimal? GrossProfit { get; }

        public decimal? NetProfit { get; }
    }
}
