/*
 * Formats a size for a symbol in three ways: in full, as a number without its unit, and as the
 * unit alone; all inputs and results are NotNull.
 */
using JetBrains.Annotations;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealSizeFormatService
    {
        [NotNull] string FormatSize([NotNull] Size size, [NotNull] ISymbol symbol);
        [NotNull] string FormatSizeWithoutUnit([NotNull] Size size, [NotNull] ISymbol symbol);
        [NotNull] string FormatSizeUnit([NotNull] Size size, [NotNull] ISymbol symbol);
    }
}
