using Core.Tools.System;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    /// <summary>
    /// Immutable; a style change produces a new instance.
    /// </summary>
    public class IndicatorLineStyle : IIndicatorLineStyle
    {
        public IndicatorLineStyle(LineMetadata metadata,
                                  Argb argb,
                                  int lineDash,
                                  int lineWidth)
        {
            Metadata = metadata;
            Argb = argb;
            LineDash = lineDash;
            LineWidth = lineWidth;
        }

        public LineMetadata Metadata { get; }
        public Argb Argb { get; }
        public int LineDash { get; }
        public int LineWidth { get; }
    }
}
