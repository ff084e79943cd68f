/*
 * Asynchronously switches sending of a follower's own statement on or off, taking a cancellation
 * token.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    public interface IEmailStatementService
    {
        Task ChangeSendOwnStatement(IFollower follower, bool sendOwnStatement, IPublicCancellationToken cancellationToken);
    }
}
