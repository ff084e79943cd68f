/*
 * Produces inclusive random numbers from one System.Random seeded with Environment.TickCount,
 * locking on it so concurrent calls never use it at once.
 */
using System;
using Core.Container.Attributes;

namespace Core.Tools.Random
{
    [Serializable]
    [Export(typeof(IRandomNumbersService))]
    public class RandomNumbersService : IRandomNumbersService
    {
        readonly global::System.Random _randomizer = new global::System.Random(Environment.TickCount);

        public int GetNumberInclusive(int from, int to)
        {
            lock (_randomizer)
            {
                // Next excludes its upper bound, so to + 1 makes to reachable; checked throws
                // OverflowException when to is int.MaxValue.
                return _randomizer.Next(from, checked(to + 1));
            }
        }

        public long GetNumberInclusive(long from, long to)
        {
            lock (_randomizer)
            {
                var d = _randomizer.NextDouble();

                // Scaling by to - from + 1 lets truncation reach to; to - from can overflow
                // silently because it is not checked.
                return checked(from + (long) (d * ((to - from) + 1.0)));
            }
        }
        
        public decimal GetNumberInclusive(decimal from, decimal to)
        {
            lock (_randomizer)
            {
                var d = _randomizer.NextDouble();

                // Example: from 1, to 3, d 0.5 gives 1 + 1.0 = 2.0; the span passes through
                // double, so its precision limits the result.
                return from + (decimal) (d * (double)(to - from));
            }
        }

        public long GetNumberInclusive()
        {
            // Delegates to the long overload over 0 to long.MaxValue, so results are never
            // negative.
            return GetNumberInclusive(0, long.MaxValue);
        }
    }
}
