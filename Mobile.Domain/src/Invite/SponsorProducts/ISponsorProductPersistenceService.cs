/*
 * Persists the selected sponsor product as a type and Id pair and sets it from a product instance.
 * It rebuilds that product asynchronously under a cancellation token and raises events on user
 * change and on selection change.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;

namespace Mobile.Domain.Invite.SponsorProducts
{
    public interface ISponsorProductPersistenceService
    {
        SponsorProductType SelectedProductType { get; }

        long SelectedProductId { get; }

        void SetSelectedProduct(ISponsorProduct product);

        Task<ISponsorProduct> CreateSelectedSponsorProductAsync(IPublicCancellationToken publicCancellationToken);

        event Action UserChanged;

        event Action<ISponsorProduct> SelectedItemChanged;
    }
}
