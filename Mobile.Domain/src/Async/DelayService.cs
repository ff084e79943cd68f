/*
 * Wraps Task.Delay with the platform's public cancellation token by passing its
 * SystemThreadingToken. When the token is cancelled, the awaited delay ends with a
 * TaskCanceledException.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Async
{
    [Export(typeof(IDelayService))]
    public class DelayService : IDelayService
    {
        public async Task Delay(int milliseconds, IPublicCancellationToken publicCancellationToken)
        {
            await Task.Delay(milliseconds, publicCancellationToken.SystemThreadingToken);
        }

        public async Task Delay(TimeSpan timeSpan, IPublicCancellationToken publicCancellationToken)
        {
            await Task.Delay(timeSpan, publicCancellationToken.SystemThreadingToken);
        }
    }
}
