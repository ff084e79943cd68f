/*
 * Prints a price distance in fixed-point notation, with decimals taken from the scale precision
 * value source on every call.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public class PriceDistanceInScalePrecisionFormatter : IPriceDistanceFormatter
    {
        private readonly IScalePrecisionValueSource _scalePrecisionValueSource;

        public PriceDistanceInScalePrecisionFormatter(IScalePrecisionValueSource scalePrecisionValueSource)
        {
            _scalePrecisionValueSource = scalePrecisionValueSource;
        }

        public string Format(double distance)
        {
            var pattern = "f" + _scalePrecisionValueSource.Value;
            // A precision of 2 turns 0.12345 into "0.12", using the current culture's separator.
            return distance.ToString(pattern);
        }
    }
}
