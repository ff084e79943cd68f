/*
 * Hands out reference-counted TradingCentral targets keyed by symbol alias and term, and fills
 * them from a loader. The first request for a key creates a target through the reference counter,
 * queues it in _scheduledTargets and triggers a one-second deferred event. That event's handler
 * loads the queued targets in one request per term. Separately, an active-state timer every 10
 * minutes and the loader's Ready event reload every live target held by the reference counter,
 * again grouped by term. Loaded data replaces a target's contents only when it was published later
 * than the target's current data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.ReferenceCounter;
using Mobile.Domain.Timers;
using Mobile.Domain.Trading.Signals;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.Domain.Trading.Signals.TradingCentral;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Extensions;

namespace Mobile.Infrastructure.Trading.Signals.TradingCentral
{
    [Export(InstanceKind.Singleton, typeof(ITradingCentralTargetRepository))]
    public class TradingCentralTargetRepository : ITradingCentralTargetRepository
	{
		private readonly TimeSpan _updateInterval = TimeSpan.FromMinutes(10);

        private readonly IActiveStateMainThreadTimer _activeStateMainThreadTimer;
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IReferenceCounter<TargetKey, TradingCentralTarget> _referenceCounter;
        private readonly ITradingCentralTargetLoader _tradingCentralTargetLoader;
        private readonly IDeferredEvent _updateScheduledTargetsEvent;

        /// <summary>
        /// Holds targets created since the last deferred batch that are waiting for their first
        /// load. The map is emptied each time UpdateScheduledTargets runs with entries.
        /// </summary>
        private readonly Dictionary<TargetKey, TradingCentralTarget> _scheduledTargets =
            new Dictionary<TargetKey, TradingCentralTarget>();

        public TradingCentralTargetRepository(ITradingCentralTargetLoader tradingCentralTargetLoader,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory, IReferenceCounterFactory referenceCounterFactory,
            IPrivateCancellationTokenFactory cancellationTokenFactory, IDeferredEventsFactory deferredEventsFactory)
        {
            _tradingCentralTargetLoader = tradingCentralTargetLoader;

            _referenceCounter =
                referenceCounterFactory.Create<TargetKey, TradingCentralTarget>(CreateTarget);
            _activeStateMainThreadTimer = activeStateMainThreadTimerFactory.CreateActiveStateMainThreadTimer(UpdateTradingCentralTargets,
                _updateInterval, true);
            _cancellationToken = cancellationTokenFactory.Create();

            // The one-second deferral lets targets created close together be loaded as a batch by
            // UpdateScheduledTargets.
            _updateScheduledTargetsEvent = deferredEventsFactory.Create(1.Seconds());
            _updateScheduledTargetsEvent.Raised += UpdateScheduledTargets;

            _tradingCentralTargetLoader.Ready += UpdateTradingCentralTargets;
        }

        public IRW<ITradingCentralTarget> GetSingleTarget(string symbolAlias, TargetTerm targetTerm)
        {
            // A null or empty alias gets an untracked target that is never queued or refreshed.
            if(symbolAlias.IsNullOrEmpty()) return SingleInstanceReferenceWrapper.Wrap<ITradingCentralTarget>(new TradingCentralTarget(symbolAlias, targetTerm));
            var key = new TargetKey(symbolAlias, targetTerm);
            return _referenceCounter.GetOrCreate(key);
        }

        private void UpdateScheduledTargets()
        {
            if (_scheduledTargets.Count == 0) return;

            // If the loader is not ready, the queued batch is dropped. Those targets remain in the
            // reference counter, so the full refresh on Ready still loads them.
            if (!_tradingCentralTargetLoader.IsReady)
            {
                _scheduledTargets.Clear();
                return;
            }

            // For example, three queued targets, two with one term and one with another, produce
            // two LoadAsync calls. The calls run without being awaited.
            foreach (var group in _scheduledTargets.Values.GroupBy(target => target.Term))
            {
                UpdateTargets(group.Key, group.ToArray()).HandleCancellation();
            }

            _scheduledTargets.Clear();
        }

		/// <summary>
		/// Reloads every target the reference counter currently holds. It runs on timer ticks and
		/// on the loader's Ready event.
		/// </summary>
		private void UpdateTradingCentralTargets()
		{
			foreach (var group in _referenceCounter.Values.GroupBy(target => target.Term))
			{
				UpdateTargets(group.Key, group.ToArray()).HandleCancellation();
			}
		}

		/// <summary>
		/// This is the factory given to the reference counter, which calls it for a key it does not
		/// yet hold.
		/// </summary>
		private TradingCentralTarget CreateTarget(TargetKey targetKey)
		{
            var target = new TradingCentralTarget(targetKey.SymbolAlias, targetKey.TargetTerm);
            // Dictionary.Add would throw if the key were already queued. In that case the earlier
            // queued target is kept.
            if(_scheduledTargets.ContainsKey(targetKey) == false)
            {
                _scheduledTargets.Add(targetKey, target);               
            }

            _updateScheduledTargetsEvent.RaiseIfNeeded();  

            return target;
        }

        private async Task UpdateTargets(TargetTerm targetTerm, params TradingCentralTarget[] targets)
        {
            // Returns early on an empty batch or an unready loader, so no request is sent.
            if (targets.Length == 0) return;
            if (_tradingCentralTargetLoader.IsNotReady()) return;

            var symbolAliases = targets.Select(t => t.SymbolAlias).ToArray();
		    // Only a Success result is applied. Other results are ignored, and exceptions
		    // propagate to the returned task.
		    switch (await _tradingCentralTargetLoader.LoadAsync(symbolAliases, targetTerm, _cancellationToken.SystemThreadingToken))
		    {
		        case TradingCentralTargetDownloadResult.Success success:
		            OnTargetsLoaded(success.Data, targets);
		            break;
		    }
		}

		private static void OnTargetsLoaded(IReadOnlyCollection<ITradingCentralTargetData> loadedTargetDatas,
			IEnumerable<TradingCentralTarget> existingTargets)
		{
            if (loadedTargetDatas.IsEmpty()) return;
            var loadedTargetsBySymbol = loadedTargetDatas.ToDictionary(targetData => targetData.SymbolAlias.NotNull(),
                targetData => targetData);

			foreach (var target in existingTargets)
			{
                // Targets with no matching alias in the loaded data are left unchanged. For
                // example, a target published at T is updated by data published at T plus 5
                // minutes, but not by data published exactly at T.
                if (loadedTargetsBySymbol.TryGetValue(target.SymbolAlias.NotNull(), out var loadedTarget) && target.UtcPublishTime < loadedTarget.UtcPublishTime)
				{
					target.Update(loadedTarget);
				}
			}
		}

		public void Dispose()
        {
            _updateScheduledTargetsEvent.Raised -= UpdateScheduledTargets;
            _tradingCentralTargetLoader.Ready -= UpdateTradingCentralTargets;
            _activeStateMainThreadTimer.Tick -= UpdateTradingCentralTargets;
            // Pending loads are cancelled before the timer is disposed.
            _cancellationToken.Cancel();
            _activeStateMainThreadTimer.Dispose();
        }
    }
}
