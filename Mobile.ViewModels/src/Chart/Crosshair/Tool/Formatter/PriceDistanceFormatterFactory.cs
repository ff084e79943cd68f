/*
 * Offers two price distance formatters. One expresses a distance in pips from the symbol's digits
 * info, and the other prints it with the decimal count held by a scale precision value source.
 * Each call returns a new formatter.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Symbol;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    [Export(InstanceKind.Transient, "Chart", typeof(IPriceDistanceFormatterFactory))]
    public class PriceDistanceFormatterFactory : IPriceDistanceFormatterFactory
    {
        public IPriceDistanceFormatter CreateFromDigitsInfo(IChartSymbolWrapper chartSymbolWrapper)
        {
            return new PriceDistanceInPipsFormatter(chartSymbolWrapper);
        }

        public IPriceDistanceFormatter CreateFromScalePrecision(IScalePrecisionValueSource scalePrecisionValueSource)
        {
            return new PriceDistanceInScalePrecisionFormatter(scalePrecisionValueSource);
        }        
    }
}
