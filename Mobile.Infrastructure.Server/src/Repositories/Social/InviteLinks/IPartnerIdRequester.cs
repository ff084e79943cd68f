/*
 * Requests the partner id for a sponsor nickname, returning it as a Result of string.
 */
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
    public interface IPartnerIdRequester
    {
        Task<Result<string>> RequestPartnerIdAsync(string sponsorNickName, IPublicCancellationToken publicCancellationToken);
    }
}
