/*
 * Builds new line style mementos from an existing one, copying type, plot type, color, dash and
 * width and, depending on the method, replacing exactly one of them. The source memento is never
 * modified, so callers can keep the old style while storing the new one.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.Domain.Extensions;
using System;
using static Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Settings
{
    [Export(Instance, "Chart", typeof(ILineStyleMementoFactory))]
    public class LineStyleMementoFactory : ILineStyleMementoFactory
    {
        public LineStyleMemento Copy(LineStyleMemento memento)
        {
            return new LineStyleMemento
            {
                Type = memento.Type,
                PlotType = memento.PlotType,
                Color = memento.Color,
                LineDash = memento.LineDash,
                LineWidth = memento.LineWidth,
            };
        }

        public LineStyleMemento CopyWithNewColor(LineStyleMemento memento, Argb argb)
        {
            // The new color is converted from Argb into a ColorMemento; dash and width are carried
            // over.
            return new LineStyleMemento
            {
                Type = memento.Type,
                PlotType = memento.PlotType,
                Color = argb.ToColorMemento(),
                LineDash = memento.LineDash,
                LineWidth = memento.LineWidth,
            };
        }

        public LineStyleMemento CopyWithNewLineDash(LineStyleMemento memento, int lineDash)
        {
            // Example: a memento with width 2 and dash 0 copied with dash 3 yields width 2 and
            // dash 3.
            return new LineStyleMemento
            {
                Type = memento.Type,
                PlotType = memento.PlotType,
                Color = memento.Color,
                LineDash = lineDash,
                LineWidth = memento.LineWidth,
            };
        }

        public LineStyleMemento CopyWithNewLineWidth(LineStyleMemento memento, int lineWidth)
        {
            // The width is stored as given; no range check is applied here.
            return new LineStyleMemento
            {
                Type = memento.Type,
                PlotType = memento.PlotType,
                Color = memento.Color,
                LineDash = memento.LineDash,
                LineWidth = lineWidth,
            };
        }
    }
}
