/*
 * Turns an amount into display text. A nonzero volume becomes its long number form, with the
 * symbol's units before or after it when asked. A size with zero volume is shown by its quantity
 * instead. Every overload funnels into the four-argument Format or straight into
 * ConvertToLongVolumeString.
 */
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    /// <summary>
    /// Volumes as long numbers with the symbol's units; sizes without a volume as lots.
    /// </summary>
    public class SizeFormatter : ISizeFormatter
    {
        public string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix = true)
        {
            // The short overload always puts the units after the number.
            return Format(volume, symbol, includeVolumePostfix, true);
        }

        public string Format(decimal volume, ISymbol symbol, bool includeVolumePostfix, bool unitsInTheEnd)
        {
            var number = volume.ConvertToLongVolumeString(symbol, false);
            var units = SizeFormatHelper.GetUnits(symbol);
            // Units are dropped both when the caller declines them and when the symbol has none,
            // so no stray space appears. With number "1,500" and units "EUR" the result is "1,500
            // EUR", or "EUR 1,500" when unitsInTheEnd is false.
            if (!includeVolumePostfix || string.IsNullOrEmpty(units))
            {
                return number;
            }

            return unitsInTheEnd ? number + " " + units : units + " " + number;
        }

        public string Format(Size size, ISymbol symbol)
        {
            // Only a volume of exactly zero selects the quantity branch; a negative volume still
            // goes through Format, with units at the end.
            return size.Volume != 0 ? Format(size.Volume, symbol) : SizeFormatHelper.QuantityToString(size.Quantity, true);
        }

        public string FormatWithLongVolume(Size size, ISymbol symbolModel)
        {
            // The two long-volume helpers differ only in the flag passed to
            // ConvertToLongVolumeString.
            return size.Volume.ConvertToLongVolumeString(symbolModel, true);
        }

        public string FormatWithLongVolumeWithoutPostfix(Size size, ISymbol symbolModel)
        {
            return size.Volume.ConvertToLongVolumeString(symbolModel, false);
        }
    }
}
