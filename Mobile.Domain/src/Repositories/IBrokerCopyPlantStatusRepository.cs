/*
 * A ready-status provider that returns the plant status for a given plant id.
 */
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Application.Ready;
using System;

namespace Mobile.Domain.Repositories
{
    public interface IBrokerCopyPlantStatusRepository : IReadyStatusProvider
    {
        PlantStatus GetPlantStatus(string plantId);

    }
}
