/*
 * Requests sponsor info for a sponsor nickname and invite link, returned wrapped in a Result and
 * taking a cancellation token; it also reports readiness.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
    public interface IAttributeRequester : IReadyStatusProvider
    {
        Task<Result<ISponsorInfo>> RequestAttributeAsync(string sponsorNickName, string inviteLink, IPublicCancellationToken publicCancellationToken);
    }
}
