/*
 * Marker for stop loss and take profit properties that adds nothing to ISymbolPropertiesProvider.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers
{
    public interface IStopLossTakeProfitPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
