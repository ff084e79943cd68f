/*
 * Expresses a price distance in pips of the UI-thread symbol, or returns an empty string when no
 * digits info is available.
 */
using System;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public class PriceDistanceInPipsFormatter : IPriceDistanceFormatter
    {
        private readonly IChartSymbolWrapper _symbolWrapper;

        public PriceDistanceInPipsFormatter(IChartSymbolWrapper symbolWrapper)
        {
            _symbolWrapper = symbolWrapper;
        }

        public string Format(double distance)
        {
            var digitsInfo = _symbolWrapper.UIThreadSymbol?.DigitsInfo;
            if (digitsInfo == null)
                return string.Empty;

            // Distance 0.0025, PipSize 0.0001, Digits 5 and PipPosition 4 give 25, printed as
            // "25".
            return Math.Round((decimal)distance / digitsInfo.PipSize, digitsInfo.Digits - digitsInfo.PipPosition).ToString("#,##0.###");
        }
    }
}
