/*
 * Builds a filtered view from a source item sequence and a filter that decides which items belong.
 */
using Core.Container.Attributes;
using Mobile.Domain.Equality;
using System;

namespace Mobile.Domain.Repositories.Collections.Filtering
{
    public interface IFilteredRepositoryItemsCollectionFactory
    {
        IFilteredRepositoryItemsCollection<T> Create<T>(IRepositoryItems<T> sourceItems, IRepositoryItemsFilter<T> filter);
    }
}
