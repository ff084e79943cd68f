/*
 * Batches requests for initial signal loading. Aliases collect in a set, and a deferred event with
 * a one-second delay later passes all of them at once through InitialLoadRequired. The set drops
 * duplicates, so an alias scheduled several times before the event fires appears once in the
 * batch.
 */
namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;

    /// <summary>
    /// Linit calls of signals loading.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IBbspTargetsInitialLoadScheduler))]
    public class BbspTargetsInitialLoadScheduler : IBbspTargetsInitialLoadScheduler
    {
        #region Static and constant

        /// <summary>
        /// Delay to ignore new inputs.
        /// </summary>
        public static readonly TimeSpan UpdateTargetsDelay = 1.Seconds();

        #endregion

        #region Instance Fields

        private readonly IDeferredEvent _deferredEvent;
        private readonly HashSet<string> _scheduledAliases = new HashSet<string>();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BbspTargetsInitialLoadScheduler"/> class.
        /// </summary>
        /// <param name="deferredEventsFactory">Deffered events factory.</param>
        public BbspTargetsInitialLoadScheduler(IDeferredEventsFactory deferredEventsFactory)
        {
            _deferredEvent = deferredEventsFactory.Create(UpdateTargetsDelay);
            _deferredEvent.Raised += OnEventRaised;
        }

        #endregion

        #region IBbspTargetsInitialLoadScheduler Members

        /// <inheritdoc />
        public void ScheduleInitialLoad(string symbolAlias)
        {
            _scheduledAliases.Add(symbolAlias);
            // The deferred event decides how repeated requests within the delay combine.
            _deferredEvent.RaiseIfNeeded();
        }

        /// <inheritdoc />
        public event Action<IReadOnlyCollection<string>> InitialLoadRequired;

        #endregion

        #region Methods

        private void OnEventRaised()
        {
            // If the set is empty when the event fires, nothing is raised.
            if (_scheduledAliases.Count == 0)
            {
                return;
            }

            // The aliases are copied before the set is cleared. Handlers therefore get their own
            // array, and aliases scheduled during a handler go into the next batch.
            var aliases = _scheduledAliases.ToArray();
            _scheduledAliases.Clear();
            InitialLoadRequired.Raise(aliases);
        }

        #endregion

        #region IDisposable Members

        /// <inheritdoc />
        public void Dispose()
        {
            // Unsubscribes before disposing, so this handler no longer raises batches afterwards.
            _deferredEvent.Raised -= OnEventRaised;
            _deferredEvent.Dispose();
        }

        #endregion
    }
}
