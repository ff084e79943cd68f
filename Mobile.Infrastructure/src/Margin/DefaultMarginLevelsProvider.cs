/*
 * Supplies a fixed, descending table of default margin levels and one fixed restricted margin
 * level, as a single shared instance.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Trade;

namespace Mobile.Infrastructure.Margin
{
    [Export(InstanceKind.SingleInstance, typeof(IDefaultMarginLevelsProvider))]
    public class DefaultMarginLevelsProvider : IDefaultMarginLevelsProvider
    {
        /// <summary>
        /// Thirty-one values run from 5000 down to 30, and the step shrinks as the values fall. The
        /// step is 1000 from 5000 to 2000, 500 down to 1000, 200 down to 600, 100 down to 400, 50
        /// down to 200 and 10 from 200 to 30. Anyone who enumerates DefaultMarginLevels gets this
        /// order exactly as stored.
        /// </summary>
        private static readonly decimal[] _defaultMarginLevels = new[]
                                                                 {
                                                                     5000M,
                                                                     4000M,
                                                                     3000M,
                                                                     2000M,
                                                                     1500M,
                                                                     1000M,
                                                                     800M,
                                                                     600M,
                                                                     500M,
                                                                     400M,
                                                                     350M,
                                                                     300M,
                                                                     250M,
                                                                     200M,
                                                                     190M,
                                                                     180M,
                                                                     170M,
                                                                     160M,
                                                                     150M,
                                                                     140M,
                                                                     130M,
                                                                     120M,
                                                                     110M,
                                                                     100M,
                                                                     90M,
                                                                     80M,
                                                                     70M,
                                                                     60M,
                                                                     50M,
                                                                     40M,
                                                                     30M
                                                                 };

        /// <summary>
        /// The restricted level, 100, is also one of the entries of the default table.
        /// </summary>
        public decimal RestrictedMarginLevel => 100M;

        /// <summary>
        /// Returns the static array itself rather than a copy, so every caller enumerates the same
        /// instance in the same order.
        /// </summary>
        public IEnumerable<decimal> DefaultMarginLevels => _defaultMarginLevels;
    }
}
