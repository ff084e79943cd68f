/*
 * Loads a partner id for a nickname either as a plain started Task or as a cancellable try that
 * reports success as a bool; it also reports readiness and can be disposed.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
    public interface IPartnerIdLoader : IReadyStatusProvider, IDisposable
    {
        Task StartLoadPartnerIdAsync(string nickname);
        Task<bool> TryLoadPartnerIdAsync(string nickname, IPublicCancellationToken cancellationToken);
    }
}
