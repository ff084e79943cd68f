using System;

namespace Mobile.AlgoModel.Messages.MarketApi
{
    /// <summary>
    /// Bars from StartIndex on; IsHistory replaces all bars, otherwise the bars are updated or appended.
    /// </summary>
    public abstract record class ChartSourceDataMessage(bool IsHistory) : Message(MessageStrategyKind.ProcessableInDataMode)
    {
        public int StartIndex { get; init; }

        public DateTime[] OpenTime { get; init; } = Array.Empty<DateTime>();

        public double[] Open { get; init; } = Array.Empty<double>();

        public double[] High { get; init; } = Array.Empty<double>();

        public double[] Low { get; init; } = Array.Empty<double>();

        public double[] Close { get; init; } = Array.Empty<double>();
    }
}
