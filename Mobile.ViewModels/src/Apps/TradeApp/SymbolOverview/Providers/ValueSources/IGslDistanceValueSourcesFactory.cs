/*
 * Builds per-symbol value sources for the GSL distance: two formatted strings, one in pips and one
 * in percents, and a raw nullable decimal for the current distance.
 */
using Mobile.Domain.Symbols;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    public interface IGslDistanceValueSourcesFactory
    {
        IValueSourcePerDependency<string> CreateFormattedGslDistanceInPips(ISymbol symbolModel);
        IValueSourcePerDependency<string> CreateFormattedGslDistanceInPercents(ISymbol symbolModel);

        IValueSourcePerDependency<decimal?> CreateCurrentGslDistanceValueSource(ISymbol symbolModel);
    }
}
