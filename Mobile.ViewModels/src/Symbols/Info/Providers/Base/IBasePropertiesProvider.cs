/*
 * Marker for the base properties provider that adds nothing to ISymbolPropertiesProvider.
 */
using Mobile.ViewModels.Symbols.Info.Providers;

namespace Mobile.ViewModels.Symbols.Info.Providers.Base
{
    public interface IBasePropertiesProvider : ISymbolPropertiesProvider
    {
    }
}
