/*
 * Provides the sum of NetProfit over a set of closing deals. Each Changed event on the items calls
 * Invalidate, after which the base recomputes the sum through CalculateValue.
 */
using Mobile.Domain.Deals;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Trade.TradeStatistics;
using Mobile.Domain.ValueSources;
using Core.Tools.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [Export(InstanceKind.PerDependency, typeof(IRealizedPnLValueSource))]
    public class RealizedPnLValueSource : ValueSourcePerDependency<decimal>, IRealizedPnLValueSource
    {
        private readonly IRepositoryItems<IClosingLightDeal> _repositoryItems;

        public RealizedPnLValueSource(IRepositoryItems<IClosingLightDeal> repositoryItems) : base(ThreadKind.Any)
        {
            _repositoryItems = repositoryItems;
            _repositoryItems.Changed += OnItemsChanged;
        }

        /// <summary>
        /// Adds up NetProfit over all current items, and an empty collection gives 0.
        /// </summary>
        protected override decimal CalculateValue() => _repositoryItems.Sum(model => model.NetProfit);

        private void OnItemsChanged() => Invalidate();

        public override void Dispose()
        {
            // Detaching the handler first stops a late Changed event from invalidating a value
            // source that has been disposed.
            _repositoryItems.Changed -= OnItemsChanged;
            base.Dispose();
        }
    }
}
