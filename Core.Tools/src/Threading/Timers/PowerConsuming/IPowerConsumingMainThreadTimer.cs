/*
 * Names another dispatcher timer type that adds no members to IDispatcherTimer.
 */
namespace Core.Tools.Threading.Timers.PowerConsuming
{
    public interface IPowerConsumingMainThreadTimer : IDispatcherTimer
    {
    }
}
