/*
 * Holds a weekly interval as start and end seconds, which the sessions calculator adds to Sunday
 * 00:00.
 */
namespace Mobile.Domain.Symbols.TradingSessions
{
    public class SymbolTradingInterval : ISymbolTradingInterval
    {
        public SymbolTradingInterval(int startSecond, int endSecond)
        {
            StartSecond = startSecond;
            EndSecond = endSecond;
        }

        public int StartSecond { get; }

        public int EndSecond { get; }
    }
}
