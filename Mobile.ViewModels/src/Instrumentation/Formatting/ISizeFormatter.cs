/*
 * Formats volumes or Size values for a symbol. The first overload defaults includeVolumePostfix to
 * true when called through this interface, and the long-volume variant also comes in a form
 * without the postfix.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface ISizeFormatter
    {
        string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix = true);
        string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix, bool unitsInTheEnd);
        string Format(Size size, ISymbol symbol);
        string FormatWithLongVolume(Size size, ISymbol symbolModel);
        string FormatWithLongVolumeWithoutPostfix(Size size, ISymbol symbolModel);
    }
}
