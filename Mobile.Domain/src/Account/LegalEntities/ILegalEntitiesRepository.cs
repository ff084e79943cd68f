/*
 * Loads a legal entity by id as a cancellable promise whose result holds a success flag and the
 * entity.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Promises;

namespace Mobile.Domain.Account.LegalEntities
{
    public interface ILegalEntitiesRepository : IReadyStatusProviderExtended
    {
        IPromise<LoadLegalEntityByIdResult> LoadByIdAsync(long legalEntityId, IPublicCancellationToken publicCancellationToken);
    }
}
