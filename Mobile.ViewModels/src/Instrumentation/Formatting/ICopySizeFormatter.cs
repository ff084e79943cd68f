/*
 * Formats a size for a copy symbol and reports whether that size is traded in lots.
 */
using Mobile.Domain.Copy;
using Mobile.Domain.Sizes;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface ICopySizeFormatter
    {
        string Format(Size size, ICIdSymbolInfo symbol);
        bool IsTradeInLots(Size size, ICIdSymbolInfo symbol);
    }
}
