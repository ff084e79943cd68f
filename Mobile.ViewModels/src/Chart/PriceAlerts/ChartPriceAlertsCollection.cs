/*
 * Exposes the price alerts from the price alerts repository's notifications, narrowed by the
 * injected filter, as a collection registered under the "Chart" key.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
	[Export(InstanceKind.PerInstance, "Chart", typeof(IChartPriceAlertsCollection))]
	public class ChartPriceAlertsCollection : IChartPriceAlertsCollection
	{
		public ChartPriceAlertsCollection(IRepositoryItemsFilter<IPriceAlert> itemsFilter, ICIdPriceAlertsRepository priceAlertsRepository, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
		{
			// Construction and disposal both assert that they run on the main thread.
			ThreadAssert.IsMain();
			_filteredItems = filteredRepositoryItemsCollectionFactory.Create(priceAlertsRepository.Notifications, itemsFilter);
			// Items is the filtered collection itself, so Dispose releases what Items exposes.
			Items = _filteredItems;
		}

		public IRepositoryItems<IPriceAlert> Items { get; }

		public void Dispose()
		{
			ThreadAssert.IsMain();

			_filteredItems.Dispose();
		}

		private readonly IFilteredRepositoryItemsCollection<IPriceAlert> _filteredItems;
	}
}
