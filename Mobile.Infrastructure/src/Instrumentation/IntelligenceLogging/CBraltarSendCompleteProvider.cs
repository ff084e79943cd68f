/*
 * Its static auto-reset event starts unsignaled, and each finished report send sets it, releasing
 * one waiter.
 */
using System.Threading;

namespace Mobile.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class CBraltarSendCompleteProvider
    {
        public static readonly AutoResetEvent SendCompletedEvent = new AutoResetEvent(false);
        public CBraltarSendCompleteProvider()
        {
        }
    }
}
