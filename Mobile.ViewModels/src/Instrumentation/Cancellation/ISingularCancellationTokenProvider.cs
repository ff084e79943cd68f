/*
 * Hands out one live token at a time; each request cancels the previous token before issuing a new
 * one.
 */
using System;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Instrumentation.Cancellation
{
    public interface ISingularCancellationTokenProvider : IDisposable
    {
        IPublicCancellationToken CancelExistedAndCreateNew();
    }
}
