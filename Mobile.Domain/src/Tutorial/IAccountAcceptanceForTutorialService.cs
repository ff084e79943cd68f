/*
 * Answers asynchronously and cancellably whether the account is accepted for the tutorial.
 */
using Core.Tools.Cancellation;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial
{
    public interface IAccountAcceptanceForTutorialService
    {
        Task<bool> Get(IPublicCancellationToken publicCancellationToken);
    }
}
