/*
 * Converts a line style to `LineParameters`, passing width before dash, unlike the order of
 * `IndicatorLineStyle`'s constructor.
 */
using Mobile.Domain.Chart;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    public static class IndicatorLineStyleExtensions
    {
        public static LineParameters ToLineParameters(this IIndicatorLineStyle indicatorLineStyle)
        {
            return new LineParameters(indicatorLineStyle.Argb, indicatorLineStyle.LineWidth, indicatorLineStyle.LineDash);
        }
    }
}
