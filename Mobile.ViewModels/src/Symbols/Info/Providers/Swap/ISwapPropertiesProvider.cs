/*
 * Marker for swap properties that adds nothing to ISymbolPropertiesProvider.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Swap
{
    public interface ISwapPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
