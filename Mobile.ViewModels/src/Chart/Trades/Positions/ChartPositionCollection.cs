/*
 * Gives a chart a live, filtered view of the repository positions. The constructor wraps
 * positionRepository.Positions with the injected filter through the collection factory and exposes
 * the result as Items. Dispose releases that filtered collection. Both steps assert that they run
 * on the main thread.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    [Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IChartPositionCollection))]
    public class ChartPositionCollection : IChartPositionCollection
    {
        private readonly IFilteredRepositoryItemsCollection<IPosition> _filteredItems;

        public ChartPositionCollection(IRepositoryItemsFilter<IPosition> filter, IPositionRepository positionRepository, IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory)
        {
            ThreadAssert.IsMain();

            _filteredItems = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, filter);
            // Items and _filteredItems are the same object. After Dispose, anyone still holding
            // Items refers to the disposed collection.
            Items = _filteredItems;
        }

        public IRepositoryItems<IPosition> Items { get; }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _filteredItems.Dispose();
        }
    }
}
