/*
 * Subscribes in its constructor to removal events of the position, pending order and price alert
 * collections, and to clear events of the first two. Each handler checks the context's currently
 * selected item against what left, and a match sets the selection to null through the context.
 * Items being added or changed never touch the selection. Dispose must be called to drop the five
 * subscriptions.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Clears the chart's selected price-scrollable item when the selected position is closed, the
    /// selected pending order leaves the order list or the selected price alert is removed, so no panel
    /// keeps acting on a gone item.
    /// </summary>
    public sealed class ThreadSafeChartContextSelectedPriceScrollableItemBehavior : IThreadSafeChartContextSelectedPriceScrollableItemBehavior
    {
        private readonly ICIdPriceAlertsRepository _priceAlertsRepository;
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly IPositionRepository _positionRepository;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ThreadSafeChartContextSelectedPriceScrollableItemBehavior(IThreadSafeChartContext threadSafeChartContext,
                                                                         IPositionRepository positionRepository,
                                                                         IPendingOrderRepository pendingOrderRepository,
                                                                         ICIdPriceAlertsRepository priceAlertsRepository)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _positionRepository = positionRepository;
            _pendingOrderRepository = pendingOrderRepository;
            _priceAlertsRepository = priceAlertsRepository;

            _positionRepository.Positions.ItemsRemoved += OnPositionsRemoved;
            _positionRepository.Positions.Cleared += OnPositionsCleared;
            _pendingOrderRepository.Items.ItemsRemoved += OnOrdersRemoved;
            _pendingOrderRepository.Items.Cleared += OnOrdersCleared;
            _priceAlertsRepository.Notifications.ItemsRemoved += OnPriceAlertsRemoved;
        }

        /// <summary>
        /// Read fresh from the context's main-thread value on every event, so each check sees the
        /// selection current at the moment of removal.
        /// </summary>
        private IDomainObjectWithId SelectedItem => _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

        private void OnPositionsRemoved(IReadOnlyCollection<IPosition> removedItems) => ResetIfRemoved(removedItems);

        private void OnOrdersRemoved(IReadOnlyCollection<IOrder> removedItems) => ResetIfRemoved(removedItems);

        private void OnPriceAlertsRemoved(IReadOnlyCollection<IPriceAlert> removedItems) => ResetIfRemoved(removedItems);

        private void OnPositionsCleared()
        {
            // A clear carries no item list, so the selection's type alone decides. A selected
            // order or price alert is kept when positions are cleared.
            if (SelectedItem is IPosition)
            {
                Reset();
            }
        }

        private void OnOrdersCleared()
        {
            if (SelectedItem is IOrder)
            {
                Reset();
            }
        }

        private void ResetIfRemoved<T>(IEnumerable<T> removedItems) where T : IDomainObjectWithId
        {
            var selectedItem = SelectedItem;
            // The type test comes first, so an id match across kinds does not reset. With position
            // 7 selected, removing order 7 leaves the selection in place. A null selection never
            // matches.
            if (selectedItem is T && removedItems.Any(item => item.Id == selectedItem.Id))
            {
                Reset();
            }
        }

        private void Reset()
        {
            _threadSafeChartContext.SelectedPriceScrollableItemContext.SetValue(null);
        }

        public void Dispose()
        {
            _positionRepository.Positions.ItemsRemoved -= OnPositionsRemoved;
            _positionRepository.Positions.Cleared -= OnPositionsCleared;
            _pendingOrderRepository.Items.ItemsRemoved -= OnOrdersRemoved;
            _pendingOrderRepository.Items.Cleared -= OnOrdersCleared;
            _priceAlertsRepository.Notifications.ItemsRemoved -= OnPriceAlertsRemoved;
        }
    }
}
