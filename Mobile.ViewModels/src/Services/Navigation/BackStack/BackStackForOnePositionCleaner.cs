/*
 * Keeps a list of full-screen view models per position id and closes them once their position has
 * left the repository. Callers register and unregister view models through Add and Remove. The
 * constructor subscribes one handler to both the positions' Changed event and the repository's
 * IsReadyChanged event, and Dispose detaches both. While the repository is ready, the handler
 * looks for each registered position id that is missing from the repository and passes the first
 * view model registered for it to TryDisposeAndClose.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories;
using Mobile.Domain.Trading.Positions;
using Mobile.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    [Export(typeof(IFullScreenViewModelForOnePositionRegistrator))]
    public class BackStackForOnePositionCleaner : IFullScreenViewModelForOnePositionRegistrator, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackStackForOnePositionCleaner));

        private readonly INavigationService _navigationService;
        private readonly IPositionRepository _positionRepository;
        /// <summary>
        /// Position id mapped to its registered view models in the order they were added. Remove
        /// deletes a key as soon as its list empties, so every list held here has at least one
        /// entry.
        /// </summary>
        private readonly Dictionary<long, List<INavigatableViewModel>> _backStackMap = new Dictionary<long, List<INavigatableViewModel>>();

        public BackStackForOnePositionCleaner(
            IPositionRepository positionRepository,
            INavigationService navigationService)
        {
            _positionRepository = positionRepository;
            _navigationService = navigationService;

            // The same handler serves both events, so a position removal and the repository
            // turning ready both trigger a check.
            _positionRepository.Positions.Changed += ClearBackstackForRemovedPositionsIfNeeded;
            _positionRepository.IsReadyChanged += ClearBackstackForRemovedPositionsIfNeeded;
        }

        /// <summary>
        /// A view model added twice for one position is stored twice, because List.Add keeps
        /// duplicates.
        /// </summary>
        public void Add(long positionId, INavigatableViewModel fullscreenViewModel)
        {
            _logger.Info($"New view model {fullscreenViewModel.GetType()}({fullscreenViewModel.GetHashCode()}) is added for position {positionId}");

            if (!_backStackMap.ContainsKey(positionId))
            {
                _backStackMap[positionId] = new List<INavigatableViewModel>();
            }

            _backStackMap[positionId].Add(fullscreenViewModel);
        }

        public void Remove(long positionId, INavigatableViewModel fullscreenViewModel)
        {
            // Unknown ids are ignored, so removing something never registered does nothing.
            if (!_backStackMap.ContainsKey(positionId))
            {
                return;
            }

            _logger.Info($"View model {fullscreenViewModel.GetType()}({fullscreenViewModel.GetHashCode()}) is removed for position {positionId}");

            List<INavigatableViewModel> fullscreenViewModelsForPosition = _backStackMap[positionId];
            // List.Remove drops only the first matching entry and returns false, without throwing,
            // if the view model is absent.
            fullscreenViewModelsForPosition.Remove(fullscreenViewModel);

            // Dropping the empty list keeps the non-empty invariant that First() in the cleanup
            // relies on.
            if (fullscreenViewModelsForPosition.IsEmpty())
            {
                _backStackMap.Remove(positionId);
            }
        }

        private void ClearBackstackForRemovedPositionsIfNeeded()
        {
            // While the repository is not ready, its positions may not be loaded yet, and every
            // registered id would look removed.
            if (_positionRepository.IsNotReady())
            {
                return;
            }

            // The keys are copied first because enumerating Keys directly throws if anything
            // called inside the loop changes the map, for example through Remove.
            long[] positionIdentifiersWithRegisteredBackstacks = _backStackMap.Keys.ToArray();

            foreach (var positionId in positionIdentifiersWithRegisteredBackstacks)
            {
                // Example: the map holds 5 → [A, B] and 7 → [C], and the repository holds only
                // position 7. Position 5 is missing, so A is closed; position 7 is left alone.
                if (!_positionRepository.Positions.Any(p => p.Id == positionId))
                {
                    _logger.Info($"Clear backstack for position {positionId}");

                    // Only the earliest registered view model is passed on, and the map entry
                    // itself is not removed here.
                    INavigatableViewModel firstViewModel = _backStackMap[positionId].First();
                    _logger.Info($"Clearing will be done from {firstViewModel.GetType()}({firstViewModel.GetHashCode()})");

                    _navigationService.TryDisposeAndClose(firstViewModel);
                }
            }
        }

        public void Dispose()
        {
            _positionRepository.Positions.Changed -= ClearBackstackForRemovedPositionsIfNeeded;
            _positionRepository.IsReadyChanged -= ClearBackstackForRemovedPositionsIfNeeded;
        }
    }
}
