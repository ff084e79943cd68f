/*
 * Builds a price distance formatter from one of two precision sources: the symbol's digits,
 * reached through the chart symbol wrapper, or a panel's scale precision value source.
 */
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Crosshair.Tool.Formatter
{
    public interface IPriceDistanceFormatterFactory
    {
        IPriceDistanceFormatter CreateFromDigitsInfo(IChartSymbolWrapper chartSymbolWrapper);

        IPriceDistanceFormatter CreateFromScalePrecision(IScalePrecisionValueSource scalePrecisionValueSource);
    }
}
