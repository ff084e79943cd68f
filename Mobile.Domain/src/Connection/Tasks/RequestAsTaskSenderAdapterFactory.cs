/*
 * Builds a RequestAsTaskSenderAdapter for each promise sender it is given. Every adapter receives
 * the same main-thread timer factory that this factory got at construction.
 */
using Core.Tools.Threading.Timers.PowerConsuming;

namespace Mobile.Domain.Connection.Tasks
{
    public sealed class RequestAsTaskSenderAdapterFactory : IRequestAsTaskSenderAdapterFactory
    {
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

        public RequestAsTaskSenderAdapterFactory(IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
        }

        public IRequestAsTaskSenderWithTimeout Create(IRequestAsPromiseSender requestAsPromiseSender)
        {
            // A fresh adapter is created on every call; nothing is cached, so two calls with one
            // sender give two adapters.
            return new RequestAsTaskSenderAdapter(requestAsPromiseSender, _timerFactory);
        }
    }
}
