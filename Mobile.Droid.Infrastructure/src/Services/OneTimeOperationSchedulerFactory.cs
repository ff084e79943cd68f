/*
 * Creates one-time operation schedulers bound to the shared UI-thread dispatcher. Each Create call
 * returns a new scheduler labelled for logs.
 */
using Core.Tools.Threading;

namespace Mobile.Droid.Infrastructure.Services
{
    public class OneTimeOperationSchedulerFactory : IOneTimeOperationSchedulerFactory
    {
        private readonly IUIThreadDispatcher _dispatcher;

        public OneTimeOperationSchedulerFactory(IUIThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public IOneTimeOperationScheduler Create(string labelForLogs)
        {
            return new OneTimeOperationScheduler(labelForLogs, _dispatcher);
        }
    }
}
