/*
 * Asynchronous delay by milliseconds or by TimeSpan, cancellable through an
 * IPublicCancellationToken instead of a framework CancellationToken.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Async
{
    public interface IDelayService
    {
        Task Delay(int milliseconds, IPublicCancellationToken publicCancellationToken);

        Task Delay(TimeSpan timeSpan, IPublicCancellationToken publicCancellationToken);
    }
}
