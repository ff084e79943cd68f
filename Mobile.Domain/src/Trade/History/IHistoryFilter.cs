using System;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.Domain.Trade.History
{
    /// <summary>Which closed deals the history shows; Changed asks the list to filter again.</summary>
    public interface IHistoryFilter : IRepositoryItemsFilter<IClosingLightDeal>, IDisposable
    {
    }
}
