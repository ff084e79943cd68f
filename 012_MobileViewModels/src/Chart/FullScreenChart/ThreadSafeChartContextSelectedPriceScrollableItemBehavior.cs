using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Clears the chart's selected price-scrollable item when the selected position is closed or
    /// the selected pending order leaves the order list, so no panel keeps acting on a gone trade.
    /// </summary>
    public sealed class ThreadSafeChartContextSelectedPriceScrollableItemBehavior : IThreadSafeChartContextSelectedPriceScrollableItemBehavior
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly IPositionRepository _positionRepository;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ThreadSafeChartContextSelectedPriceScrollableItemBehavior(IThreadSafeChartContext threadSafeChartContext,
                                                                         IPositionRepository positionRepository,
                                                                         IPendingOrderRepository pendingOrderRepository)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _positionRepository = positionRepository;
            _pendingOrderRepository = pendingOrderRepository;

            _positionRepository.Positions.ItemsRemoved += OnPositionsRemoved;
            _positionRepository.Positions.Cleared += OnPositionsCleared;
            _pendingOrderRepository.Items.ItemsRemoved += OnOrdersRemoved;
            _pendingOrderRepository.Items.Cleared += OnOrdersCleared;
        }

        private IDomainObjectWithId SelectedItem => _threadSafeChartContext.SelectedPriceScrollableItemContext.MainThreadValue;

        private void OnPositionsRemoved(IReadOnlyCollection<IPosition> removedItems) => ResetIfRemoved(removedItems);

        private void OnOrdersRemoved(IReadOnlyCollection<IOrder> removedItems) => ResetIfRemoved(removedItems);

        private void OnPositionsCleared()
        {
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
        }
    }
}
