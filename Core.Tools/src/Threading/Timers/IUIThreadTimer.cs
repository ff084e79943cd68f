/*
 * Names a dispatcher timer type that adds no members to IDispatcherTimer.
 */
namespace Core.Tools.Threading.Timers
{
    public interface IUIThreadTimer : IDispatcherTimer
    {
    }
}
