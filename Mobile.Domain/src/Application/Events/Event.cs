/*
 * Thread-checked listener registry. Event creates an EventListenersCollection on the first
 * AddListener and drops it when the last listener is removed. ForEachListener either copies the
 * listeners to an array or, with memory optimisation on, enumerates the live set while Add, Remove
 * and Clear calls are queued as postponed actions. ResumeModifications replays that queue in order
 * once the outermost postpone ends, so listeners can subscribe or unsubscribe from inside a
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Application.Events
{
    /// <summary>
    /// One queued Add, Remove or Clear, replayed later against the collection that recorded it.
    /// </summary>
    public struct EventListenerCollectionPostponedAction<TListener>
    {
        private readonly EventListenerCollectionActionKind _kind;
        private readonly TListener _listener;
        private readonly bool _verifyListenerIsUnique;

        /// <summary>
        /// The uniqueness flag defaults to false here because only Add actions read it; Add itself
        /// passes its own value through.
        /// </summary>
        public EventListenerCollectionPostponedAction(EventListenerCollectionActionKind kind, TListener listener,
            bool verifyListenerIsUnique = false)
        {
            _kind = kind;
            _listener = listener;
            _verifyListenerIsUnique = verifyListenerIsUnique;
        }

        /// <summary>
        /// Replay calls the public methods, and it runs only after the counter is back at zero, so
        /// each call applies at once instead of queuing again.
        /// </summary>
        public void Apply(EventListenersCollection<TListener> collection)
        {
            switch (_kind)
            {
                case EventListenerCollectionActionKind.Clear:
                    collection.Clear();
                    return;
                case EventListenerCollectionActionKind.Add:
                    collection.Add(_listener, _verifyListenerIsUnique);
                    return;
                case EventListenerCollectionActionKind.Remove:
                    collection.Remove(_listener);
                    return;
                default:
                    throw new ArgumentOutOfRangeException("_kind", _kind,
                        string.Format("Unknown Kind: {0}", _kind));
            }
        }
    }

    public class EventListenersCollection<TListener> : IEnumerable<TListener>
    {
        /// <summary>
        /// The HashSet holds each listener once under its equality, with no guaranteed iteration
        /// order.
        /// </summary>
        private readonly HashSet<TListener> _listeners = new HashSet<TListener>();
        /// <summary>
        /// Nesting depth of PostponeModifications; while it is above zero, changes are queued.
        /// </summary>
        private int _modificationsPostponedCounter;
        /// <summary>
        /// Created by the first PostponeModifications and reused afterwards, so it is non-null
        /// whenever the counter is positive.
        /// </summary>
        private List<EventListenerCollectionPostponedAction<TListener>> _postponedActions;
        private static readonly Core.Tools.Application.Instrumentation.Log.ILogger _logger = Core.Tools.Application.Instrumentation.Log.LoggerFactory.GetClassLogger("EventListenersCollection");

        public bool HasItems => _listeners.Count > 0;
        private bool AreModificationsPostponed => _modificationsPostponedCounter > 0;

        public IEnumerator<TListener> GetEnumerator()
        {
            return _listeners.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Queued adds defer the duplicate check to replay; e.g. adding L twice during iteration
        /// with verification on throws when the second action replays.
        /// </summary>
        public void Add(TListener listener, bool verifyListenerIsUnique = true)
        {
            if (AreModificationsPostponed)
            {
                var action = new EventListenerCollectionPostponedAction<TListener>(
                    EventListenerCollectionActionKind.Add, listener, verifyListenerIsUnique);
                _postponedActions.Add(action);
                return;
            }

            // A duplicate throws only when verification is requested; otherwise HashSet.Add leaves
            // the set unchanged.
            if (verifyListenerIsUnique && _listeners.Contains(listener))
                throw new InvalidOperationException(
                    "Listener is already subscribed. Do not forget to unsubscribe listener to avoid memory leaks.");

            _listeners.Add(listener);
        }

        public void Remove(TListener listener)
        {
            if (AreModificationsPostponed)
            {
                var action = new EventListenerCollectionPostponedAction<TListener>(
                    EventListenerCollectionActionKind.Remove, listener);
                _postponedActions.Add(action);
                return;
            }

            _listeners.Remove(listener);
        }

        public void Clear()
        {
            if (AreModificationsPostponed)
            {
                var action = new EventListenerCollectionPostponedAction<TListener>(
                    EventListenerCollectionActionKind.Clear, default(TListener));
                _postponedActions.Add(action);
                return;
            }

            _listeners.Clear();
        }

        /// <summary>
        /// Each call must be matched by ResumeModifications; checked makes overflow throw instead
        /// of wrapping to a negative count.
        /// </summary>
        public void PostponeModifications()
        {
            checked
            {
                _modificationsPostponedCounter++;
            }
            if (_postponedActions == null)
                _postponedActions = new List<EventListenerCollectionPostponedAction<TListener>>();
        }

        public void ResumeModifications()
        {
            // An unmatched resume only logs a warning and leaves the counter at zero.
            if (_modificationsPostponedCounter == 0)
            {
                _logger.Warn($"ResumeModifications was called more times than PostponeModifications");
                return;
            }

            checked
            {
                _modificationsPostponedCounter--;
            }
            // Resumes for inner nested postpones stop here; only the outermost one replays.
            if (AreModificationsPostponed)
                return;

            if (_postponedActions.Count == 0)
                return;

            // Actions replay in recorded order, e.g. Remove(A) then Add(A) leaves A subscribed. If
            // one throws, the finally still empties the queue, dropping the actions after it.
            try
            {
                foreach (var action in _postponedActions)
                {
                    action.Apply(this);
                }
            }
            finally
            {
                _postponedActions.Clear();
            }
        }
    }

    [DebuggerStepThrough]
    [DebuggerNonUserCode]
    public class Event<TListener> : MemoryTrackingObject, IEvent<TListener>
    {
        /// <summary>
        /// Chooses between live enumeration with postponed changes and an array copy made on each
        /// raise.
        /// </summary>
        private readonly bool _enableMemoryOptimization;
        private readonly ThreadKind _threadKind;
        /// <summary>
        /// Null until the first listener is added, and reset to null when a removal empties it.
        /// </summary>
        private EventListenersCollection<TListener> _listenersCollection;

        public Event() : this(ThreadKind.MainThread)
        {
        }

        public Event(ThreadKind threadKind, bool enableMemoryOptimization = true)
        {
            _threadKind = threadKind;
            _enableMemoryOptimization = enableMemoryOptimization;
        }

        public void AddListener(TListener listener, bool verifyListenerIsUnique = true)
        {
            // Every public member checks that the caller runs on the thread kind given at
            // construction; the parameterless constructor picks the main thread.
            ThreadAssert.AlwaysThreadIs(_threadKind);

            if (_listenersCollection == null)
                _listenersCollection = new EventListenersCollection<TListener>();

            _listenersCollection.Add(listener, verifyListenerIsUnique);
        }

        public void RemoveListener(TListener listener)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            if (_listenersCollection == null)
                return;

            _listenersCollection.Remove(listener);

            // A removal queued during iteration leaves HasItems true here, so the collection is
            // kept until a later direct removal empties it.
            if (_listenersCollection.HasItems == false)
                _listenersCollection = null;
        }

        [Conditional("DEBUG")]
        private void AssertThreadIsImportantInDebug()
        {
            if (_threadKind == ThreadKind.NotImportant)
                throw new InvalidOperationException("Could not create event with ThreadKind.NotImportant");
        }

        public void ClearListeners()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // Clear keeps the now-empty collection instead of nulling it; during iteration the
            // clear is queued.
            _listenersCollection?.Clear();
        }

        public void ForEachListener(Action<TListener> action)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // "!= true" covers both a missing collection and an empty one.
            if (_listenersCollection?.HasItems != true)
                return;

            if (_enableMemoryOptimization)
            {
                try
                {
                    // Postponing before the loop keeps the HashSet unchanged while it is
                    // enumerated; a listener's add or remove is queued instead of invalidating the
                    // enumerator.
                    _listenersCollection.PostponeModifications();
                    foreach (var listener in _listenersCollection)
                    {
                        action.Invoke(listener);
                    }
                }
                finally
                {
                    // The finally resumes even if a listener throws, so the counter returns to its
                    // earlier value and queued changes still apply.
                    _listenersCollection.ResumeModifications();
                }
            }
            else
            {
                // The snapshot lets listeners change the collection directly during the loop; a
                // listener removed mid-loop is still called in this pass.
                var listeners = _listenersCollection.ToArray();
                foreach (var listener in listeners)
                {
                    action.Invoke(listener);
                }
            }
        }
    }
}
