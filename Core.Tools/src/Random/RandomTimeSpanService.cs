/*
 * Picks random durations by drawing a number from the injected IRandomNumbersService and
 * converting it to a TimeSpan.
 */
using System;
using Core.Container.Attributes;

namespace Core.Tools.Random
{
    [Export(typeof(IRandomTimeSpanService))]
    public class RandomTimeSpanService : IRandomTimeSpanService
    {
        private readonly IRandomNumbersService _randomNumbersService;
        
        public RandomTimeSpanService(IRandomNumbersService randomNumbersService)
        {
            _randomNumbersService = randomNumbersService;
        }

        public TimeSpan GetTimeSpanInclusive(TimeSpan from, TimeSpan to)
        {
            // Works in ticks through the long overload, so the bounds are included at
            // 100-nanosecond resolution.
            return TimeSpan.FromTicks(_randomNumbersService.GetNumberInclusive(from.Ticks, to.Ticks));
        }

        public TimeSpan FromZeroTo60Seconds()
        {
            // Uses the int overload over 0 to 60000 milliseconds, so results are whole
            // milliseconds up to exactly one minute.
            return TimeSpan.FromMilliseconds(_randomNumbersService.GetNumberInclusive(0, 60000));
        }
    }
}
