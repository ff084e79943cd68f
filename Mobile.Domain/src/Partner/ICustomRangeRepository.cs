/*
 * Generic disposable repository holding Items with loading and ready status. CanRequestItems and
 * its change event tell callers when a new request may be made.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Partner
{
    public interface ICustomRangeRepository<TDomainObject>
        :
            ILoadingStatusProvider,
            IReadyStatusProvider,
            IDisposable
    {
        IRepositoryItems<TDomainObject> Items { get; }

        bool CanRequestItems { get; }

        event Action CanRequestItemsChanged;
    }
}
