/*
 * Declares a disposable timer whose due time and period can be changed as ints or as TimeSpans,
 * each call returning a bool.
 */
using System;

namespace Core.Tools.Implementation.Threading.Timers
{
    public interface ISystemTimer : IDisposable
    {
        bool Change(int dueTime, int period);
        bool Change(TimeSpan dueTime, TimeSpan period);
    }
}
