using System;

namespace Mobile.Domain.Symbols
{
    /// <summary>
    /// Overnight swap rates of a symbol and the weekdays on which three days are charged.
    /// </summary>
    public class SymbolSwap
    {
        public SymbolSwap(decimal @long, decimal @short, DayOfWeek? threeDaysRollover, DayOfWeek? rolloverCommission3Days)
        {
            Long = @long;
            Short = @short;
            ThreeDaysRollover = threeDaysRollover;
            RolloverCommission3Days = rolloverCommission3Days;
        }

        public decimal Long { get; }

        public decimal Short { get; }

        public DayOfWeek? ThreeDaysRollover { get; }

        public DayOfWeek? RolloverCommission3Days { get; }
    }
}
