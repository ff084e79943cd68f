/*
 * Adapts a predicate into a repository items filter; since the predicate cannot report changes
 * itself, callers invoke RaiseFilterChanged after its inputs change so that subscribed filtered
 * collections refresh.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public class RepositoryItemsRelayFilter<T> : IRepositoryItemsFilter<T>
    {
        private readonly Predicate<T> _filterPredicate;

        public RepositoryItemsRelayFilter(Predicate<T> filterPredicate)
        {
            _filterPredicate = filterPredicate;
        }
        
        public bool MatchesTheFilter(T item)
        {
            return _filterPredicate(item);
        }

        public event Action Changed;

        public void RaiseFilterChanged()
        {
            Changed.Raise();
        }
    }
}
