using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Repositories.Collections.Dictionary.Sorted
{
    /// <summary>
    /// A keyed repository collection whose initial items are stored in key order.
    /// </summary>
    public class RepositoryItemsSortedDictionary<TKey, TItem> : RepositoryItemsDictionary<TKey, TItem>
    {
        public RepositoryItemsSortedDictionary(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter)
            : base(items.OrderBy(keyGetter).ToArray(), keyGetter)
        {
        }
    }
}
