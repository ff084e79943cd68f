/*
 * Container-exported factory that builds key-indexed repository collections from a caller-supplied
 * key getter, with or without initial items; both overloads leave the thread kind at the
 * dictionary's default, the trading thread.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Threading;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    [Export(InstanceKind.MultipleInstance, typeof(IRepositoryItemsDictionaryFactory))]
    public class RepositoryItemsDictionaryFactory : IRepositoryItemsDictionaryFactory
    {
        public IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter)
        {
            return new RepositoryItemsDictionary<TKey, TItem>(items, keyGetter);
        }

        public IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(Func<TItem, TKey> keyGetter)
        {
            return new RepositoryItemsDictionary<TKey, TItem>(keyGetter);
        }
    }
}
