using System;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.Domain.ChartFrames
{
    /// <summary>
    /// What one bar of a chart covers: a span of time (standard or Heikin-Ashi candles), a number of
    /// ticks, or a price move (renko boxes, range bars). Two periods are equal when they are of the same
    /// kind with the same value.
    /// </summary>
    public abstract class ChartFramePeriod : IEquatable<ChartFramePeriod>
    {
        protected abstract int Key { get; }

        public bool Equals(ChartFramePeriod other)
        {
            return other != null && other.GetType() == GetType() && other.Key == Key;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ChartFramePeriod);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() * 397 ^ Key;
        }

        public static bool operator ==(ChartFramePeriod left, ChartFramePeriod right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ChartFramePeriod left, ChartFramePeriod right)
        {
            return !Equals(left, right);
        }

        public override string ToString()
        {
            return this.ToNameForLogs();
        }
    }

    public sealed class StandardTimeFramePeriod : ChartFramePeriod
    {
        public StandardTimeFramePeriod(TimeFrame value)
        {
            Value = value;
        }

        public TimeFrame Value { get; }

        protected override int Key => (int)Value;
    }

    public sealed class HeikinAshiTimeFramePeriod : ChartFramePeriod
    {
        public HeikinAshiTimeFramePeriod(TimeFrame value)
        {
            Value = value;
        }

        public TimeFrame Value { get; }

        protected override int Key => (int)Value;
    }

    public sealed class TickFramePeriod : ChartFramePeriod
    {
        public TickFramePeriod(TickBarVolume value)
        {
            Value = value;
        }

        public TickBarVolume Value { get; }

        protected override int Key => (int)Value;

        /// <summary>
        /// The number of ticks that make one bar.
        /// </summary>
        public int GetTickCount()
        {
            return (int)Value;
        }
    }

    /// <summary>
    /// Renko: a new box is drawn each time the price moves by Value pips.
    /// </summary>
    public sealed class RenkoFramePeriod : ChartFramePeriod
    {
        public RenkoFramePeriod(int value)
        {
            Value = value;
        }

        public int Value { get; }

        protected override int Key => Value;

        public decimal ToPriceHeight(ISymbol symbol)
        {
            return Value * symbol.DigitsInfo.PipSize;
        }
    }

    /// <summary>
    /// Range bars: a bar closes once its high and low are Value pips apart.
    /// </summary>
    public sealed class RangeFramePeriod : ChartFramePeriod
    {
        public RangeFramePeriod(int value)
        {
            Value = value;
        }

        public int Value { get; }

        protected override int Key => Value;

        public decimal ToPriceHeight(ISymbol symbol)
        {
            return Value * symbol.DigitsInfo.PipSize;
        }
    }
}
