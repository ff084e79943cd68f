/*
 * Holds one time-stamped set of equity, balance, minimum and maximum equity as doubles. The
 * decimal constructor casts each value and chains to the double one, so both paths store the same
 * shape.
 */
using System;

namespace Mobile.Domain.Copy.Equity
{
    /// <summary>One point of an account's financial history.</summary>
    public class Equity
    {
        public Equity(DateTime utcTime, double equityValue, double balance, double minEquity, double maxEquity)
        {
            UtcTime = utcTime;
            EquityValue = equityValue;
            Balance = balance;
            MinEquity = minEquity;
            MaxEquity = maxEquity;
        }

        /// <summary>
        /// Casting decimal to double keeps only about 15 to 17 significant digits, so exact decimal
        /// amounts are not preserved.
        /// </summary>
        public Equity(DateTime utcTime, decimal equityValue, decimal balance, decimal minEquity, decimal maxEquity)
            : this(utcTime, (double)equityValue, (double)balance, (double)minEquity, (double)maxEquity)
        {
        }

        public DateTime UtcTime { get; }

        public double EquityValue { get; }

        public double Balance { get; }

        public double MinEquity { get; }

        public double MaxEquity { get; }
    }
}
