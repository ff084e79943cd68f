/*
 * Builds text for trading volumes and lot quantities in the current culture. Short volumes scale
 * the number down to thousands, millions or billions and round it to two decimals. Long volumes
 * and quantities keep the full number with group separators. Units come from the symbol or from
 * the caller and are appended after a space only when not empty.
 */
using Mobile.Domain.Sizes;
using System;
using System.Globalization;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    /// <summary>
    /// Volume and quantity texts: long volumes with group separators ("100,000 EUR"), short volumes
    /// with a K/M/B suffix ("1.5M"), quantities in lots.
    /// </summary>
    public static class SizeFormatHelper
    {
        private const decimal Thousand = 1000m;
        private const decimal Million = 1000000m;
        private const decimal Billion = 1000000000m;

        public static string GetShortVolume(decimal volume)
        {
            // Thresholds use the absolute value, so negatives scale too: -2500 gives "-2.5K", and
            // 1234567 gives "1.23M".
            var absolute = Math.Abs(volume);
            if (absolute >= Billion)
                return FormatNumber(volume / Billion) + "B";
            if (absolute >= Million)
                return FormatNumber(volume / Million) + "M";
            if (absolute >= Thousand)
                return FormatNumber(volume / Thousand) + "K";
            return FormatNumber(volume);
        }

        public static string GetShortVolume(decimal volume, ISymbol symbol)
        {
            return AppendUnits(GetShortVolume(volume), GetUnits(symbol));
        }

        public static string GetShortVolume(decimal volume, ICIdSymbolInfo symbol)
        {
            // A null symbol gives no units.
            return AppendUnits(GetShortVolume(volume), symbol?.BaseAssetName);
        }

        public static string GetForexShortVolume(decimal volume)
        {
            return GetShortVolume(volume);
        }

        public static string ConvertToLongVolumeString(this decimal volume, ISymbol symbol, bool includeUnits)
        {
            // Shows at most two decimals, while the overload below keeps up to eight.
            var text = volume.ToString("#,0.##", CultureInfo.CurrentCulture);
            return includeUnits ? AppendUnits(text, GetUnits(symbol)) : text;
        }

        public static string ConvertToLongVolumeString(decimal volume, AssetType assetType, string units)
        {
            var text = volume.ToString("#,0.########", CultureInfo.CurrentCulture);
            return AppendUnits(text, units);
        }

        public static string QuantityToString(decimal quantity, bool includePostfix)
        {
            var text = quantity.ToString("#,0.##", CultureInfo.CurrentCulture);
            // The plural lots word is used for any quantity, including one.
            return includePostfix ? AppendUnits(text, MobileStrings.LotsInPlural) : text;
        }

        /// <summary>
        /// For fake spread betting the quantity is a stake per point and shows no lots postfix.
        /// </summary>
        public static string QuantityToStringWithPostfix(this decimal quantity, bool isFakeSpreadBetting)
        {
            return QuantityToString(quantity, !isFakeSpreadBetting);
        }

        /// <summary>
        /// The symbol's measurement units, else the base asset name.
        /// </summary>
        public static string GetUnits(ISymbol symbol)
        {
            // Empty measurement units fall back to the base asset's display name. A null symbol
            // yields null, which AppendUnits treats as no units.
            if (!string.IsNullOrEmpty(symbol?.MeasurementUnits))
                return symbol.MeasurementUnits;
            return symbol?.BaseAsset?.DisplayName;
        }

        private static string FormatNumber(decimal value)
        {
            // Rounded away from zero to two decimals with no group separator, so 1.235 gives
            // "1.24".
            return Math.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.##", CultureInfo.CurrentCulture);
        }

        private static string AppendUnits(string text, string units)
        {
            return string.IsNullOrEmpty(units) ? text : text + " " + units;
        }
    }
}
