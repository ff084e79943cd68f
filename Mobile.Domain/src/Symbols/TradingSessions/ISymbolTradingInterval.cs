namespace Mobile.Domain.Symbols.TradingSessions
{
    /// <summary>
    /// A weekly trading session: seconds from the start of the week (Sunday 00:00) in the symbol's time zone.
    /// </summary>
    public interface ISymbolTradingInterval
    {
        int StartSecond { get; }

        int EndSecond { get; }
    }
}
