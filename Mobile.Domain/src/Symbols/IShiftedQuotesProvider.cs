using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Spot quotes of symbols, as used for converting between assets.
    /// </summary>
    public interface IShiftedQuotesProvider
    {
        Quote? GetSpotQuote(ISymbol symbol, SpotPriceType spotPriceType);

        bool HasSpotQuote(ISymbol symbol, SpotPriceType spotPriceType);
    }
}
