namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    /// <summary>
    /// Profits of a position in the deposit asset; unknown until the needed exchange rates are known.
    /// </summary>
    public interface IPositionProfits
    {
        decimal? GrossProfit { get; }

        decimal? NetProfit { get; }
    }
}
