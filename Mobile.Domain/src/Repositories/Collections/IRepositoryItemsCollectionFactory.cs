/*
 * Creates a mutable repository item collection for any item type the caller names.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections
{
    public interface IRepositoryItemsCollectionFactory
    {
        IRepositoryItemsCollection<T> Create<T>();
    }
}
