/*
 * Declares the platform sponsor product: type, id, names, share address, share flag and action, an
 * Invalidated event, and Dispose.
 */
using Mobile.Domain.Invite.SponsorProducts;
using System.Threading.Tasks;
using System;

namespace Mobile.Infrastructure.Invite.SponsorProducts
{
    public interface ISponsorProductPlatform : ISponsorProduct
    {
        SponsorProductType ProductType { get; }

        long Id { get; }

        string ProductName { get; }

        string ProductTypeName { get; }

        string Url { get; }

        bool CanShare { get; }

        event Action Invalidated;

        Task Share();

        void Dispose();
    }
}
