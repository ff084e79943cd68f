/*
 * Filters repository items by accepting every one, so nothing is ever excluded.
 */
using System;
using Mobile.Domain.Repositories.Collections.Filtering;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  public class AllItemsMatchFilter<T> : IRepositoryItemsFilter<T>
  {
    public bool MatchesTheFilter(T item) => true;

    public event Action Changed;
  }
}
