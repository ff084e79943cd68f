/*
 * Exposes any untyped sequence as a sequence of objects. Collection change notifications are
 * forwarded only when the sequence provides them, and the sequence and its items are never
 * disposed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Mobile.ViewModels.Instrumentation.Collections
{
    /// <summary>
    /// Gives an untyped sequence as a sequence of objects and passes on its collection changes; it
    /// never disposes the sequence or its items.
    /// </summary>
    public class NotDisposingEnumerableWrapper : IEnumerable<object>, INotifyCollectionChanged
    {
        private readonly IEnumerable _source;

        public NotDisposingEnumerableWrapper(IEnumerable source)
        {
            _source = source;
        }

        /// <summary>
        /// Handlers are attached directly to the source, so the sender they receive is the source
        /// and not this wrapper. For a source that does not notify, adding or removing a handler
        /// does nothing.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                if (_source is INotifyCollectionChanged notifyCollectionChanged)
                {
                    notifyCollectionChanged.CollectionChanged += value;
                }
            }
            remove
            {
                if (_source is INotifyCollectionChanged notifyCollectionChanged)
                {
                    notifyCollectionChanged.CollectionChanged -= value;
                }
            }
        }

        public IEnumerator<object> GetEnumerator()
        {
            // A null source enumerates as empty instead of throwing.
            return (_source ?? Enumerable.Empty<object>()).Cast<object>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
