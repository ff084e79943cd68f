/*
 * Creates one joint collection from any number of source item sequences, passed as parameters.
 */
using Core.Container.Attributes;
using System;

namespace Mobile.Domain.Repositories.Collections.Joint
{
    public interface IJointRepositoryItemsCollectionFactory
    {
        IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections);
    }
}
