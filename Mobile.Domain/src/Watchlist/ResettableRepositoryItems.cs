/*
 * Holds a list that is only ever replaced whole: ResetItems clears it, copies in the new items and
 * then raises Reset, so subscribers enumerate the complete new contents. An empty input still
 * raises Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Tools.Extensions;

namespace Mobile.Domain.Watchlist
{
    public class ResettableRepositoryItems<TDomain> : IResettableRepositoryItems<TDomain>
    {
        private readonly List<TDomain> _items;

        public ResettableRepositoryItems()
        {
            _items = new List<TDomain>();
        }

        public IEnumerator<TDomain> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void ResetItems(IEnumerable<TDomain> newItems)
        {
            _items.Clear();
            _items.AddRange(newItems);
            Reset.Raise();
        }

        public event Action Reset;
    }
}
