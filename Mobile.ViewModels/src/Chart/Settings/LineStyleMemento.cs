/*
 * Serializable style of one indicator line, with an extension that converts it into the algorithm
 * model's IndicatorLineStyle.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Persistence;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.Domain.Extensions;

namespace Mobile.ViewModels.Chart.Settings
{
    public class LineStyleMemento
    {
        public LineStyleMemento()
        {
            // Defaults are LineWidth 1, LineDash 0 and a new ColorMemento; Type must still be set
            // by the creator.
            LineWidth = 1;
            Color = new ColorMemento();
        }

        public string Type { get; set; } = null!;

        public ColorMemento Color { get; set; }

        public PlotType PlotType { get; set; }

        public int LineDash { get; set; }

        public int LineWidth { get; set; }
    }

    public static class LineStyleMementoExtensions
    {
        public static IndicatorLineStyle ToIndicatorLineStyle(this LineStyleMemento lineStyleMemento)
        {
            // Color is converted back to Argb; the other four values pass through in constructor
            // order.
            return new IndicatorLineStyle(
                lineStyleMemento.Type,
                lineStyleMemento.Color.ToArgb(),
                lineStyleMemento.PlotType,
                lineStyleMemento.LineDash,
                lineStyleMemento.LineWidth);
        }
    }
}
