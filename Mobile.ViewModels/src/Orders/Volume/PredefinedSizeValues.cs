/*
 * Holds the fixed lists of order sizes offered for selection: a general volume list and a separate
 * list for ounce-based volumes, both in ascending order. One shared Standard instance is built
 * lazily from the two lists on first access. Stake values are derived on demand by scaling the
 * volume list down by 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Orders.Volume
{
    public class PredefinedSizeValues
    {
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first reads of Standard
        /// still build one instance.
        /// </summary>
        private static readonly Lazy<PredefinedSizeValues> _lazyStandardValues =
            new Lazy<PredefinedSizeValues>(() => new PredefinedSizeValues(GetStandardVolumes(), GetStandardOzVolumes()));

        /// <summary>
        /// Ascending from 1 to 500000, coarser than Volumes.
        /// </summary>
        public readonly IEnumerable<decimal> OzVolumes;
        /// <summary>
        /// Ascending from 0.01 to 100000000.
        /// </summary>
        public readonly IEnumerable<decimal> Volumes;

        private PredefinedSizeValues(IEnumerable<decimal> volumes, IEnumerable<decimal> ozVolumes)
        {
            // The constructor is private, so Standard is the only way to get an instance.
            Volumes = volumes;
            OzVolumes = ozVolumes;
        }

        public static PredefinedSizeValues Standard => _lazyStandardValues.Value;

        private static IEnumerable<decimal> GetStandardVolumes()
        {
            // new decimal(n, 0, 0, false, 2) is n scaled by 10^-2, giving 0.01 to 0.09. Scale 1
            // gives 0.1 to 0.9, and the plain integers follow. Steps widen as values grow, for
            // example 100 to 500 and then 1000, 5000.
            return new[]
            {
                new decimal(1, 0, 0, false, 2),
                new decimal(2, 0, 0, false, 2),
                new decimal(3, 0, 0, false, 2),
                new decimal(4, 0, 0, false, 2),
                new decimal(5, 0, 0, false, 2),
                new decimal(6, 0, 0, false, 2),
                new decimal(7, 0, 0, false, 2),
                new decimal(8, 0, 0, false, 2),
                new decimal(9, 0, 0, false, 2),
                new decimal(1, 0, 0, false, 1),
                new decimal(2, 0, 0, false, 1),
                new decimal(3, 0, 0, false, 1),
                new decimal(4, 0, 0, false, 1),
                new decimal(5, 0, 0, false, 1),
                new decimal(6, 0, 0, false, 1),
                new decimal(7, 0, 0, false, 1),
                new decimal(8, 0, 0, false, 1),
                new decimal(9, 0, 0, false, 1),
                decimal.One,
                new decimal(2),
                new decimal(3),
                new decimal(4),
                new decimal(5),
                new decimal(6),
                new decimal(7),
                new decimal(8),
                new decimal(9),
                new decimal(10),
                new decimal(20),
                new decimal(30),
                new decimal(40),
                new decimal(50),
                new decimal(60),
                new decimal(70),
                new decimal(80),
                new decimal(90),
                new decimal(100),
                new decimal(200),
                new decimal(300),
                new decimal(400),
                new decimal(500),
                new decimal(1000),
                new decimal(5000),
                new decimal(10000),
                new decimal(20000),
                new decimal(30000),
                new decimal(40000),
                new decimal(50000),
                new decimal(60000),
                new decimal(70000),
                new decimal(80000),
                new decimal(90000),
                new decimal(100000),
                new decimal(200000),
                new decimal(300000),
                new decimal(400000),
                new decimal(500000),
                new decimal(600000),
                new decimal(700000),
                new decimal(800000),
                new decimal(900000),
                new decimal(1000000),
                new decimal(2000000),
                new decimal(3000000),
                new decimal(4000000),
                new decimal(5000000),
                new decimal(10000000),
                new decimal(25000000),
                new decimal(50000000),
                new decimal(100000000)
            };
        }

        /// <summary>
        /// Builds a new volume array and divides each value by 100 lazily on enumeration, so the
        /// list runs from 0.0001 up to 1000000. Example: 0.01 becomes 0.0001 and 500 becomes 5.
        /// Stakes are not cached, unlike Standard.
        /// </summary>
        public static IEnumerable<decimal> GetStandardStakes()
        {
            return GetStandardVolumes().Select(value => value / 100);
        }

        private static IEnumerable<decimal> GetStandardOzVolumes()
        {
            // Each call allocates a new array, but Standard calls this only once.
            return new[]
            {
                decimal.One,
                new decimal(5),
                new decimal(10),
                new decimal(20),
                new decimal(30),
                new decimal(40),
                new decimal(50),
                new decimal(60),
                new decimal(70),
                new decimal(80),
                new decimal(90),
                new decimal(100),
                new decimal(200),
                new decimal(300),
                new decimal(500),
                new decimal(1000),
                new decimal(2000),
                new decimal(5000),
                new decimal(10000),
                new decimal(20000),
                new decimal(30000),
                new decimal(40000),
                new decimal(50000),
                new decimal(75000),
                new decimal(100000),
                new decimal(500000)
            };
        }
    }
}
