/*
 * Declares the bonus transaction store: items plus ready and loading flags with change events.
 * RealizedBonusProvider sums the items and listens to item and readiness changes.
 */
using Core.Container.Attributes;
using Mobile.Domain.Application.Events;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.Bonuses
{
    public interface IBonusTransactionRepository : Mobile.Domain.Repositories.ILoadingStatusProvider
    {
        event Action IsLoadingChanged;
        event Action IsReadyChanged;
        IRepositoryItems<IBonusTransaction> Items { get; }
        bool IsReady { get; }
    }
}
