/*
 * A disposable sender whose single call sends a request when it decides one is needed.
 */
using System;

namespace Mobile.Infrastructure.Server.Repositories.Lazy
{
    public interface ILazyRepositoryRequestSender : IDisposable
    {
        void SendRequestIfNeeded();
    }
}
