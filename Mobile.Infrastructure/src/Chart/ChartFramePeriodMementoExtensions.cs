/*
 * Converts chart frame periods to and from a memento made of an enum kind plus one int value.
 * ToMemento casts enum-valued periods to int, and ToChartFramePeriod casts them back according to
 * the kind, so a round trip rebuilds the same period type and value.
 */
using System;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TickCharts;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Chart
{
    /// <summary>
    /// Stored kind and value of a favourite period: Tick and HeikinAshi hold a TimeFrame, Volume a
    /// TickBarVolume, Range and Renko their height.
    /// </summary>
    public static class ChartFramePeriodMementoExtensions
    {
        public static ChartFramePeriod ToChartFramePeriod(this ChartFramePeriodMemento memento)
        {
            var value = memento.ChartFramePeriodValue;
            // Example: a memento of kind HeikinAshi whose value is (int)TimeFrame.Hour4 becomes a
            // HeikinAshiTimeFramePeriod of Hour4, and a Range memento with value 10 becomes a
            // RangeFramePeriod of 10. An unknown stored kind throws instead of falling back to a
            // default.
            return memento.ChartFramePeriodType switch
            {
                ChartFramePeriodType.Tick => new StandardTimeFramePeriod((TimeFrame)value),
                ChartFramePeriodType.HeikinAshi => new HeikinAshiTimeFramePeriod((TimeFrame)value),
                ChartFramePeriodType.Volume => new TickFramePeriod((TickBarVolume)value),
                ChartFramePeriodType.Range => new RangeFramePeriod(value),
                ChartFramePeriodType.Renko => new RenkoFramePeriod(value),
                _ => throw new ArgumentOutOfRangeException(nameof(memento), memento.ChartFramePeriodType, null)
            };
        }

        public static ChartFramePeriodMemento ToMemento(this ChartFramePeriod period)
        {
            // Kind names differ from type names here: StandardTimeFramePeriod is stored as Tick
            // and TickFramePeriod as Volume, and ToChartFramePeriod reverses exactly these pairs.
            // Any other subtype throws, so a new period subtype needs a case in both methods.
            return period switch
            {
                StandardTimeFramePeriod p => Create(ChartFramePeriodType.Tick, (int)p.Value),
                HeikinAshiTimeFramePeriod p => Create(ChartFramePeriodType.HeikinAshi, (int)p.Value),
                TickFramePeriod p => Create(ChartFramePeriodType.Volume, (int)p.Value),
                RangeFramePeriod p => Create(ChartFramePeriodType.Range, p.Value),
                RenkoFramePeriod p => Create(ChartFramePeriodType.Renko, p.Value),
                _ => throw new ArgumentOutOfRangeException(nameof(period), period, null)
            };
        }

        private static ChartFramePeriodMemento Create(ChartFramePeriodType type, int value) =>
            new ChartFramePeriodMemento { ChartFramePeriodType = type, ChartFramePeriodValue = value };
    }
}
