/*
 * Base for objects with a ready flag. Setting IsReady to a new value runs, in order, the subclass
 * pre-hook, Ready or NotReady, IsReadyChanged, the listener event with this as sender, and then
 * the post-hook; setting the same value does nothing. ReadyStatusWrapper keeps its flag equal to
 * whether every source is ready and recomputes on each source's IsReadyChanged. Access is asserted
 * to happen on the thread kind chosen at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Events;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.Domain.Application.Ready
{
    public abstract class ReadyStatusProviderBase : MemoryTrackingObject, IReadyStatusProviderExtended
    {
        private readonly Application.Events.Event<IIsReadyChangedListener> _isReadyChangedEvent;

        private readonly ThreadKind _threadKind;
        private bool _isReady;

        protected ReadyStatusProviderBase(ThreadKind threadKind = ThreadKind.MainThread)
        {
            _threadKind = threadKind;
            // The constructor itself must run on the chosen thread kind.
            ThreadAssert.AlwaysThreadIs(_threadKind);
            _isReadyChangedEvent = new Domain.Application.Events.Event<IIsReadyChangedListener>(_threadKind);
        }

        /// <summary>
        /// Set by every read of IsReady and never reset, so subclasses can tell whether the flag
        /// was ever observed.
        /// </summary>
        protected bool IsReadyWasRead { get; private set; }

        public bool IsReady
        {
            get
            {
                ThreadAssert.AlwaysThreadIs(_threadKind);
                IsReadyWasRead = true;
                return _isReady;
            }
            protected set
            {
                ThreadAssert.AlwaysThreadIs(_threadKind);
                // Equal values return early, so a repeated state raises no events.
                if (_isReady == value)
                    return;

                _isReady = value;

                OnBeforeIsReadyChangedRaised();

                if (value)
                    this.Ready.Raise();
                else
                    this.NotReady.Raise();

                IsReadyChanged.Raise();
                // Listener-event subscribers run after the delegate events and receive this
                // provider as the sender.
                _isReadyChangedEvent.ForEachListener(l => l.OnIsReadyChanged(this));

                OnIsReadyStatusChanged();
            }
        }

        public event Action Ready;
        public event Action NotReady;
        public event Action IsReadyChanged;

        public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => _isReadyChangedEvent;

        protected virtual void OnBeforeIsReadyChangedRaised()
        {
        }

        protected virtual void OnIsReadyStatusChanged()
        {
        }

        /// <summary>
        /// Sets the starting value without hooks, events or the thread check, for constructors,
        /// where nothing can be subscribed yet.
        /// </summary>
        protected void InitializeIsReadyWithoutTriggeringEvents(bool isReady)
        {
            _isReady = isReady;
        }
    }

    public class ReadyStatusWrapper : ReadyStatusProviderBase, IDisposable
    {
        private readonly List<IReadyStatusProviderBase> _sourceProviders;

        public ReadyStatusWrapper(IReadyStatusProviderBase sourceProvider)
        {
            _sourceProviders = new List<IReadyStatusProviderBase> {sourceProvider};
            // Subscribes to the delegate IsReadyChanged rather than the listener event, so any
            // IReadyStatusProviderBase can act as a source.
            sourceProvider.IsReadyChanged += OnSourceIsReadyChanged;
            // The first value is set silently, so constructing an all-ready wrapper raises
            // nothing.
            InitializeIsReadyWithoutTriggeringEvents(CalculateIsReady());
        }

        public ReadyStatusWrapper(params IReadyStatusProviderBase[] sourceProviders)
        {
            _sourceProviders = new List<IReadyStatusProviderBase>(sourceProviders);
            foreach (var statusProvider in _sourceProviders)
            {
                statusProvider.IsReadyChanged += OnSourceIsReadyChanged;
            }

            InitializeIsReadyWithoutTriggeringEvents(CalculateIsReady());
        }

        /// <summary>
        /// The &amp;= combines the current flag with the new provider's: e.g. true and false give
        /// false and raise events, while false and true stay false. This matches a full recount
        /// because the flag already equals All over the earlier sources.
        /// </summary>
        protected void AddReadyDependency(IReadyStatusProvider readyStatusProvider)
        {
            _sourceProviders.Add(readyStatusProvider);
            readyStatusProvider.IsReadyChanged += OnSourceIsReadyChanged;
            IsReady &= readyStatusProvider.IsReady;
        }

        private void OnSourceIsReadyChanged()
        {
            UpdateIsReady();
        }

        private bool CalculateIsReady()
        {
            // All over the sources; an empty params array yields true.
            return _sourceProviders.All(provider => provider.IsReady);
        }

        private void UpdateIsReady()
        {
            IsReady = CalculateIsReady();
        }

        /// <summary>
        /// Dispose must run on the main thread whatever thread kind the base was given, and it only
        /// unsubscribes from the sources.
        /// </summary>
        public virtual void Dispose()
        {
            ThreadAssert.IsMain();
            foreach (var sourceProvider in _sourceProviders)
            {
                sourceProvider.IsReadyChanged -= OnSourceIsReadyChanged;
            }
        }
    }
}
