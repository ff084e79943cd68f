/*
 * Filter over position repository items that its owner must dispose; it adds no members.
 */
using System;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Chart.Trades.Positions.Filter
{
    public interface IChartPositionFilter : IRepositoryItemsFilter<IPosition>, IDisposable
    {
    }
}
