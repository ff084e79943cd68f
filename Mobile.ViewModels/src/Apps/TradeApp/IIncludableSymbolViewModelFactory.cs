/*
 * Creates the inclusion view model from non-null symbol and asset class names.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Apps.TradeApp
{
    public interface IIncludableSymbolViewModelFactory
    {
        [NotNull] IIncludableSymbolViewModel Create([NotNull] string symbolName, [NotNull] string assetClassName);
    }
}
