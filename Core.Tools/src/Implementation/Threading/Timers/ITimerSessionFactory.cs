/*
 * Declares creating an ITimerSession bound to a given IThreadDispatcher.
 */
using Core.Tools.Threading;

namespace Core.Tools.Implementation.Threading.Timers
{
    public interface ITimerSessionFactory
    {
        ITimerSession Create(IThreadDispatcher threadDispatcher);
    }
}
