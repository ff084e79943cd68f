/*
 * Creates a request sender from a factory that builds requests of type TRequest.
 */
using System;

namespace Mobile.Infrastructure.Server.Repositories.Lazy
{
    public interface ILazyRepositoryRequestSenderFactory
    {
        ILazyRepositoryRequestSender Create<TRequest>(Func<TRequest> requestFactory);
    }
}
