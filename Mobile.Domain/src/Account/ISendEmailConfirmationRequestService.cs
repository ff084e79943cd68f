/*
 * Asynchronously sends a confirmation email request, in general or for the application broker;
 * each call returns a tuple of a success flag and a nullable Error.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using System.Threading.Tasks;

namespace Mobile.Domain.Account
{
    public interface ISendEmailConfirmationRequestService : IReadyStatusProvider
    {
        Task<(bool Success, Error? Error)> SendEmailConfirmationRequest(IPublicCancellationToken cancellationToken);
        Task<(bool Success, Error? Error)> SendEmailConfirmationRequestForApplicationBroker(IPublicCancellationToken cancellationToken);
    }
}
