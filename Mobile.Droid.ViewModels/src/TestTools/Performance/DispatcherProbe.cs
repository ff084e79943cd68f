using System;
using System.Diagnostics;
using System.Threading;
using Core.Tools.Threading;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Queues an empty action on a dispatcher and reports how long it waited there before it ran.
    /// The dispatchers expose no queue, so their backlog is measured through such probes.
    /// </summary>
    internal static class DispatcherProbe
    {
        public static void Post(IThreadDispatcher dispatcher, DispatcherPriority priority, Action<long> onRunAfterMilliseconds)
        {
            var postedAt = Stopwatch.GetTimestamp();

            dispatcher.ExecuteAsync(
                () => onRunAfterMilliseconds((Stopwatch.GetTimestamp() - postedAt) * 1000 / Stopwatch.Frequency),
                priority,
                CancellationToken.None);
        }
    }
}
