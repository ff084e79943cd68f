using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.ValueSources
{
    public interface IPriceDeviationValueSourceFactory
    {
        /// <summary>
        /// How far the symbol's price moved today.
        /// </summary>
        IValueSourcePerDependency<PriceDeviation?> CreateDailyChange(ISymbol symbol);
    }
}
