/*
 * Given a target app kind and untyped parameters, asynchronously returns a nullable AppKind to
 * redirect to; the call is cancellable.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Services
{
    public interface IAutomaticRedirectionTargetProvider
    {
        Task<AppKind?> CheckIfRedirectionNeeded(AppKind appToNavigateTo, object parameters, IPublicCancellationToken cancellationToken);
    }
}
