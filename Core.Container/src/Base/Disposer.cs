/*
 * Collects the disposables a scope owns under a lock. Dispose marks the collection closed, then
 * takes a snapshot and clears it inside the lock, and disposes the snapshot outside it. Add throws
 * after that point, and Remove lets an item drop out before disposal.
 */
using System;
using System.Collections.Generic;

namespace Core.Container.Base
{
    /// <summary>
    /// Disposes what a scope owns, the latest first, once.
    /// </summary>
    internal sealed class Disposer : IDisposable
    {
        private readonly List<IDisposable> _items = new List<IDisposable>();
        private bool _disposed;

        public void Add(IDisposable item)
        {
            lock (_items)
            {
                if (_disposed)
                {
                    // Refusing late additions means nothing can be registered after the snapshot
                    // and then never be disposed.
                    throw new ObjectDisposedException(nameof(Disposer));
                }

                _items.Add(item);
            }
        }

        public void Remove(IDisposable item)
        {
            lock (_items)
            {
                _items.Remove(item);
            }
        }

        public void Dispose()
        {
            IDisposable[] items;
            lock (_items)
            {
                if (_disposed)
                {
                    return;
                }

                _disposed = true;
                items = _items.ToArray();
                _items.Clear();
            }

            // Walks backwards over the snapshot: items added A, B, C are disposed C, B, A.
            for (var i = items.Length - 1; i >= 0; i--)
            {
                items[i].Dispose();
            }
        }
    }
}
