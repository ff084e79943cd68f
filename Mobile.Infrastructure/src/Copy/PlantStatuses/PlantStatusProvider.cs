/*
 * Keeps an in-memory map from plant id to PlantStatus. The map is filled in bulk with the plant
 * ids of every broker account, and single ids are added on a cache miss. The constructor
 * subscribes to the readiness-change events of the status request service and the broker
 * repository; each event starts the operation built from the factory. That operation clears the
 * map and, if both sources are ready, fetches all account statuses and then reports them loaded.
 * GetPlantStatusAsync reads the map first and only asks the request service for ids it doesn't
 * hold. Dispose removes both handlers before it disposes the operation.
 */
namespace Mobile.Infrastructure.Copy.PlantStatuses
{
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.Async;
    using Mobile.Domain.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Mobile.Domain.Copy;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
    using Mobile.Domain.Copy.PlantStatuses;

    [Export(InstanceKind.LifetimeScopeDependency, "Copy", contracts: typeof(IPlantStatusProvider))]
    public class PlantStatusProvider : IPlantStatusProvider
    {
        private readonly ICopyAvailableRequestsStatusService _availableRequestsStatusService;
        private readonly ISingularAsyncOperation _cachePlantStatusesOperation;
        private readonly IPlantStatusRequestService _plantStatusRequestService;
        private readonly IBrokersRepository _brokersRepository;
        /// <summary>
        /// Keyed by plant id. The map is cleared at the start of every bulk refresh, so until the
        /// refill lands, lookups fall through to single-id requests.
        /// </summary>
        private readonly Dictionary<string, PlantStatus> _statusesCache;

        public PlantStatusProvider(
            IPlantStatusRequestService plantStatusRequestService,
            IBrokersRepository brokersRepository,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            ICopyAvailableRequestsStatusService availableRequestsStatusService)
        {
            _plantStatusRequestService = plantStatusRequestService;
            _brokersRepository = brokersRepository;
            _availableRequestsStatusService = availableRequestsStatusService;
            _statusesCache = new Dictionary<string, PlantStatus>();

            _cachePlantStatusesOperation = singularAsyncOperationFactory.Create(
                "PlantStatusProvider",
                CachePlantStatusesAsync);

            _plantStatusRequestService.IsReadyChanged += RestartCachePlantStatusesOperation;
            _brokersRepository.IsReadyChanged += RestartCachePlantStatusesOperation;

            // Starts the first load right away. If a dependency isn't ready yet, that run only
            // clears the map, and a later IsReadyChanged event starts it again.
            RestartCachePlantStatusesOperation();
        }

        public async Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken)
        {
            // A cache hit returns without waiting for readiness. A null result is never stored, so
            // a plant with no status is requested again on each call.
            if (_statusesCache.ContainsKey(plantId))
            {
                return _statusesCache[plantId];
            }

            await _plantStatusRequestService.ReadyAsync(cancellationToken);

            var plantStatusAsync = await _plantStatusRequestService
                .GetPlantStatusAsync(plantId, cancellationToken);

            if (plantStatusAsync is not null)
                _statusesCache[plantId] = plantStatusAsync.Value;

            return plantStatusAsync;
        }

        private void RestartCachePlantStatusesOperation()
        {
            _cachePlantStatusesOperation.Start();
        }

        private async Task CachePlantStatusesAsync(IPublicCancellationToken cancellationToken)
        {
            _statusesCache.Clear();

            // Returning here skips SetPlantStatusesLoaded, so the loaded signal is only sent after
            // an attempt made while both sources were ready.
            if (_brokersRepository.IsNotReady() || _plantStatusRequestService.IsNotReady())
            {
                return;
            }

            var availableAccounts = _brokersRepository.Items.Select(item => item.Account.PlantId).ToArray();
            var statuses = await _plantStatusRequestService.GetPlantStatusesAsync(cancellationToken, availableAccounts);

            if (statuses != null)
            {
                // Entries from the bulk reply overwrite any single-id entries stored since the
                // clear.
                statuses.ForEach(pair => _statusesCache[pair.Key] = pair.Value);
            }

            // This runs even when the bulk reply was null. Loaded means an attempt finished, not
            // that statuses exist.
            _availableRequestsStatusService.SetPlantStatusesLoaded();
        }

        public void Dispose()
        {
            _plantStatusRequestService.IsReadyChanged -= RestartCachePlantStatusesOperation;
            _brokersRepository.IsReadyChanged -= RestartCachePlantStatusesOperation;

            _cachePlantStatusesOperation.Dispose();
        }
    }
}
