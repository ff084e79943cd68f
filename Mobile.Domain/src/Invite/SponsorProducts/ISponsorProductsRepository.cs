/*
 * Disposable repository of sponsor products that raises AvailableItemsChanged when its item set
 * changes.
 */
using System;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Invite.SponsorProducts
{
    public interface ISponsorProductsRepository : IDisposable
    {
        IRepositoryItems<ISponsorProduct> Products { get; }

        event Action AvailableItemsChanged;
    }
}
