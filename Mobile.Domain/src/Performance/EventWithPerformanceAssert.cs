using System;
using System.Diagnostics;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Domain.Performance
{
    /// <summary>
    /// An event whose raise is timed: when its handlers together take longer than the limit, a warning
    /// naming the event is logged.
    /// </summary>
    public class EventWithPerformanceAssert
    {
        public static readonly TimeSpan MaxHandlersDuration = TimeSpan.FromMilliseconds(100);

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EventWithPerformanceAssert));
        private readonly string _name;

        public EventWithPerformanceAssert(string name)
        {
            _name = name;
        }

        public event Action Event;

        public void Raise()
        {
            var handlers = Event;
            if (handlers == null)
                return;

            var stopwatch = Stopwatch.StartNew();
            handlers();
            stopwatch.Stop();

            if (stopwatch.Elapsed > MaxHandlersDuration)
                _logger.Warn("{0} handlers took {1} ms", _name, stopwatch.ElapsedMilliseconds);
        }
    }
}
