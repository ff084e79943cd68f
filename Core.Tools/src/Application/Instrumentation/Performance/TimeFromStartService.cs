using System.Diagnostics;

namespace Core.Tools.Application.Instrumentation.Performance
{
    /// <summary>
    /// Time since the process first used this service, i.e. since the start of the application.
    /// </summary>
    public class TimeFromStartService
    {
        public static readonly TimeFromStartService Instance = new TimeFromStartService();

        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        private TimeFromStartService()
        {
        }

        public long GetMillisecondsPassedFromStart()
        {
            return _stopwatch.ElapsedMilliseconds;
        }
    }
}
