/*
 * Marker for position properties that adds nothing to ISymbolPropertiesProvider.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
    public interface IPositionsPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
