/*
 * Marker contract in the Fix namespace that adds nothing to ISymbolPropertiesProvider.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Fix
{
    public interface ISymbolFixPropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
