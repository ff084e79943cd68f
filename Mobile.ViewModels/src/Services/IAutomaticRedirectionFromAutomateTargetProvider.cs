/*
 * Answers a yes/no question about redirection asynchronously, cancellable through the public
 * cancellation token.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Services
{
    public interface IAutomaticRedirectionFromAutomateTargetProvider
    {
        Task<bool> CheckIfRedirectionFromAutomateNeeded(IPublicCancellationToken cancellationToken);
    }
}
