/*
 * A disposable subscription that raises received closing light deals and can be activated or
 * suspended.
 */
using System;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    public interface IDealProtoExecutionEventSubscription : IDisposable
    {
        event Action<IClosingLightDeal> Received;

        void Activate();
        void Suspend();
    }
}
