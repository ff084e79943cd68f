using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// No copy-plant status is served to this client, so every plant reads as disabled for copying.
    /// </summary>
    public class BrokerCopyPlantStatusRepository : ReadyStatusProviderBase, IBrokerCopyPlantStatusRepository
    {
        public BrokerCopyPlantStatusRepository()
        {
            IsReady = true;
        }

        public PlantStatus GetPlantStatus(string plantId)
        {
            return PlantStatus.Disabled;
        }
    }
}
