/*
 * Formats sizes as short or long volume strings for a symbol, with flags that control the postfix,
 * the units and where they appear.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IUnitFormatter
    {
        string FormatToShortVolume(Size size, ISymbol symbol, bool includePostfix, bool unitsInTheEnd);
        string FormatToLongVolume(Size size, ISymbol symbol, bool includeUnits);
    }
}
