/*
 * Style of one indicator line: its metadata plus colour, dash and width.
 */
using Core.Tools.System;
using Mobile.AlgoModel.Metadata;

namespace Mobile.AlgoModel.Indicators.LineStyles
{
    public interface IIndicatorLineStyle
    {
        LineMetadata Metadata { get; }

        Argb Argb { get; }

        int LineDash { get; }

        int LineWidth { get; }
    }
}
