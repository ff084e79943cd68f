/*
 * Marker for size properties that adds nothing to ISymbolPropertiesProvider.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Size
{
    public interface ISymbolSizePropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
