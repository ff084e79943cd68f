/*
 * Builds the list of distinct plants among the copy accounts, each with a status from the plant
 * status provider. The list is rebuilt whenever the accounts collection changes. Each load waits
 * for the accounts to be ready and fetches statuses one plant at a time. It then replaces the
 * whole list in one step and marks the repository ready. Trader account updates from all brokers
 * are only relayed as AnyAccountUpdated. Dispose unsubscribes and cancels the shared token, which
 * stops every load still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Extensions;
using Mobile.Domain.Repositories.Account;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// The plants of the copy accounts with their status, loaded when created and again whenever
    /// the copy accounts change. Ready once the first load is done.
    /// </summary>
    [Export(InstanceKind.Dependency, "Copy", typeof(IParentAccountsPlantsRepository))]
    public class ParentAccountsPlantsRepository : ReadyStatusProviderBase, IParentAccountsPlantsRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ParentAccountsPlantsRepository));
        private readonly IAccountsFromAllBrokersRepository _accountsFromAllBrokersRepository;
        private readonly ICopyAccountsRepository _copyAccountsRepository;
        private readonly RepositoryItemsCollection<Plant> _items = new RepositoryItemsCollection<Plant>(ThreadKind.Main);
        private readonly IPlantStatusProvider _plantStatusProvider;
        /// <summary>
        /// One source for the repository's lifetime: every load takes its token, so a single Cancel
        /// in Dispose reaches them all.
        /// </summary>
        private readonly PrivateCancellationToken _cancellationTokenSource = new PrivateCancellationToken();

        public ParentAccountsPlantsRepository(ICopyAccountsRepository copyAccountsRepository,
            IAccountsFromAllBrokersRepository accountsFromAllBrokersRepository,
            IPlantStatusProvider plantStatusProvider)
        {
            _copyAccountsRepository = copyAccountsRepository;
            _accountsFromAllBrokersRepository = accountsFromAllBrokersRepository;
            _plantStatusProvider = plantStatusProvider;
            _copyAccountsRepository.Accounts.Changed += LoadPlants;
            _accountsFromAllBrokersRepository.TraderAccountUpdateEventProcessed += OnTraderAccountUpdated;
            LoadPlants();
        }

        public IRepositoryItems<Plant> Items => _items;

        public event Action AnyAccountUpdated;

        public void Dispose()
        {
            _copyAccountsRepository.Accounts.Changed -= LoadPlants;
            _accountsFromAllBrokersRepository.TraderAccountUpdateEventProcessed -= OnTraderAccountUpdated;
            _cancellationTokenSource.Cancel();
        }

        private void OnTraderAccountUpdated(ProtoCHTraderAccountUpdateEvent updateEvent)
        {
            AnyAccountUpdated?.Invoke();
        }

        /// <summary>
        /// async void, started from the constructor and from every Changed event, so loads can
        /// overlap; nothing orders them, and the last one to finish sets the list.
        /// </summary>
        private async void LoadPlants()
        {
            var cancellationToken = _cancellationTokenSource.PublicToken;
            // Cancellation thrown by any awaited call ends the load silently; other errors are
            // logged.
            try
            {
                await _copyAccountsRepository.ReadyAsync(cancellationToken);
                var plants = new List<Plant>();
                // The distinct ids are copied to an array before the awaits, so Accounts is not
                // enumerated across them; e.g. plants 5, 7, 5 give two status requests.
                foreach (var plantId in _copyAccountsRepository.Accounts.Select(account => account.PlantId).Distinct().ToArray())
                {
                    var plantStatus = await _plantStatusProvider.GetPlantStatusAsync(plantId, cancellationToken);
                    // A plant without a status is left out of the list rather than added without
                    // one.
                    if (plantStatus.HasValue)
                    {
                        plants.Add(new Plant(plantId, plantStatus.Value));
                    }
                }

                // Checked again after the loop, so a load cancelled by Dispose leaves the list and
                // IsReady untouched.
                if (cancellationToken.IsCanceled)
                {
                    return;
                }

                // Clear then AddRange swaps the whole list; IsReady turns true on the first
                // successful load and is never reset here.
                _items.Clear();
                _items.AddRange(plants);
                IsReady = true;
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // The previous list and readiness stay as they were; the next Changed event starts
                // a fresh load.
                _logger.Warn($"Loading the plants of the copy accounts failed: {ex.Message}");
            }
        }
    }
}
