/*
 * Formats a chart value as text in the invariant culture, so the decimal separator is always a
 * dot. Tick volume always gets zero decimals. Other bar components use the scale precision, which
 * is read on each call; e.g. a precision of 5 gives "F5", and 1.234567 becomes "1.23457".
 */
using System.Globalization;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Services
{
    /// <summary>
    /// Prices take the panel's scale precision; tick volume is a whole count.
    /// </summary>
    public sealed class PriceFormattingService : IPriceFormattingService
    {
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public PriceFormattingService(IScalePrecisionValueSource scalePrecisionValueSource)
        {
            _scalePrecisionValueSource = scalePrecisionValueSource;
        }

        public string Format(double price, BarComponent barComponent)
        {
            if (barComponent == BarComponent.TickVolume)
                return price.ToString("F0", CultureInfo.InvariantCulture);

            return price.ToString("F" + _scalePrecisionValueSource.Value, CultureInfo.InvariantCulture);
        }
    }
}
