/*
 * Formats a size's volume in short or long form. The short form places the symbol's units by the
 * same rules as SizeFormatter, and the long form leaves that to ConvertToLongVolumeString.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public class UnitFormatter : IUnitFormatter
    {
        public string FormatToShortVolume(Size size, ISymbol symbol, bool includePostfix, bool unitsInTheEnd)
        {
            // Only Volume is read, so a size with zero volume is formatted as a zero volume rather
            // than by its quantity.
            var number = SizeFormatHelper.GetShortVolume(size.Volume);
            var units = SizeFormatHelper.GetUnits(symbol);
            if (!includePostfix || string.IsNullOrEmpty(units))
            {
                return number;
            }

            return unitsInTheEnd ? number + " " + units : units + " " + number;
        }

        public string FormatToLongVolume(Size size, ISymbol symbol, bool includeUnits)
        {
            return size.Volume.ConvertToLongVolumeString(symbol, includeUnits);
        }
    }
}
