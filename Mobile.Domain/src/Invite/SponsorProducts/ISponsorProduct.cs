/*
 * Disposable sponsor product identified by type and Id, with display names and a URL. It raises
 * Invalidated, and its share action is guarded by CanShare.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Invite.SponsorProducts
{
    public interface ISponsorProduct : IDisposable
    {
        SponsorProductType ProductType { get; }

        long Id { get; }

        string ProductName { get; }

        string ProductTypeName { get; }

        event Action Invalidated;

        string Url { get; }

        bool CanShare { get; }

        Task Share();
    }
}
