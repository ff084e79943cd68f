/*
 * Describes the immutable style of one indicator line: its metadata, color, dash and width. The
 * second constructor builds minimal metadata for a style read back from storage.
 */
using Core.Tools.System;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    public class IndicatorLineStyle : IIndicatorLineStyle
    {
        public IndicatorLineStyle(LineMetadata metadata,
                                  Argb argb,
                                  int lineDash,
                                  int lineWidth)
        {
            Metadata = metadata;
            // The color is kept apart from `Metadata.Argb`, so the two can differ. The restore
            // constructor sets both to the same value.
            Argb = argb;
            LineDash = lineDash;
            LineWidth = lineWidth;
        }

        /// <summary>
        /// A style restored from storage, which keeps only the line's type and plot type of its metadata.
        /// </summary>
        public IndicatorLineStyle(string type, Argb argb, Mobile.Domain.Chart.PlotType plotType, int lineDash, int lineWidth)
            : this(new LineMetadata { Type = type, Argb = argb, PlotType = plotType }, argb, lineDash, lineWidth)
        {
        }

        /// <summary>
        /// The settings classes match styles by the reference of this object, so a restyled line
        /// must keep the same `Metadata` instance.
        /// </summary>
        public LineMetadata Metadata { get; }
        public Argb Argb { get; }
        public int LineDash { get; }
        public int LineWidth { get; }
    }
}
