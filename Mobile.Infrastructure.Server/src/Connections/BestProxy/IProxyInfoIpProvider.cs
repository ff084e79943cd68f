/*
 * Exposes the client IP, or a default before initialisation, and lets callers wait for
 * initialisation up to a timeout, with a bool reporting success.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Infrastructure.Server.Connections.BestProxy
{
    public interface IProxyInfoIpProvider
    {
        string ClientIpOrDefaultIfUninitialized { get; }
        Task<bool> TryWaitForInitializationWithTimeout(TimeSpan timeout, IPublicCancellationToken publicCancellationToken);
    }
}
