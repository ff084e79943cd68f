using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.Providers.ValueSources
{
    /// <summary>
    /// The symbol's current minimal guaranteed stop loss distance, as the symbol sets it (points or
    /// percent); null when guaranteed stop loss is not allowed or has no minimum.
    /// </summary>
    public interface ICurrentGslDistanceValueSource : IValueSourcePerDependency<decimal?>
    {
    }
}
