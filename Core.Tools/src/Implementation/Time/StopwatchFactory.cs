/*
 * Supplies stopwatches through the container export; each Create call returns a new
 * StopwatchImplementation.
 */
using Core.Container.Attributes;
using Core.Tools.Time;

namespace Core.Tools.Implementation.Time
{
    [Export(typeof(IStopwatchFactory))]
    public sealed class StopwatchFactory : IStopwatchFactory
    {
        public IStopwatch Create() => new StopwatchImplementation();
    }
}
