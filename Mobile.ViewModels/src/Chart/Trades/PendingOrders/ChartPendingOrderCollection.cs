/*
 * Exposes the pending-order repository's items, narrowed by an injected filter, as one instance
 * per chart. The filtered collection is built once in the constructor, handed out unchanged
 * through Items, and released by Dispose, so Items should not be read after disposal.
 */
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Orders;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.Instance, ExportContracts.Chart, typeof(IChartPendingOrderCollection))]
    public class ChartPendingOrderCollection : IChartPendingOrderCollection
    {
        private readonly IFilteredRepositoryItemsCollection<IOrder> _filteredCollection;

        public ChartPendingOrderCollection(
            IRepositoryItemsFilter<IOrder> filter,
            IPendingOrderRepository pendingOrderRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
        {
            // Built from the repository's live item set, so the filter is applied to that
            // repository's items rather than to a snapshot.
            _filteredCollection = filteredRepositoryItemsCollectionFactory.Create(pendingOrderRepository.Items, filter);
        }

        public IRepositoryItems<IOrder> Items => _filteredCollection;

        public void Dispose()
        {
            _filteredCollection.Dispose();
        }
    }
}
