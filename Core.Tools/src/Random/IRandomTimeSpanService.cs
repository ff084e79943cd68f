/*
 * Declares a random TimeSpan within inclusive bounds and a shortcut for zero to 60 seconds.
 */
using System;

namespace Core.Tools.Random
{
    public interface IRandomTimeSpanService
    {
        TimeSpan GetTimeSpanInclusive(TimeSpan from, TimeSpan to);
        TimeSpan FromZeroTo60Seconds();
    }
}
