/*
 * Declares a parameterless factory for IStopwatch, so timing code can be handed stopwatches.
 */
namespace Core.Tools.Time
{
    public interface IStopwatchFactory
    {
        IStopwatch Create();
    }
}
