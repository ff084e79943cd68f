/*
 * Accumulates pending subscribe and unsubscribe items in two sets and hands them out in batches.
 * OnTick, the timer callback, copies both sets into an event args object, clears them and raises
 * Tick. Opposing requests for the same item cancel out before a tick, so a batch holds only net
 * changes. Clear discards pending changes without raising Tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Threading.Timers;
using Mobile.Domain.Timers;

namespace Mobile.Infrastructure.Server.Quotes
{
    public class SubscriptionAggregator<T> : ISubscriptionAggregator<T>
    {
        private readonly ISet<T> _itemsToSubscribe = new HashSet<T>();
        private readonly ISet<T> _itemsToUnsubscribe = new HashSet<T>();
        private readonly IActiveStateMainThreadTimer _timer;

        public SubscriptionAggregator(TimeSpan subscriptionDelay, IActiveStateMainThreadTimerFactory timerFactory)
        {
            _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTick, subscriptionDelay, true, ScheduleMode.FromStartTimePrecise);
        }

        public void SubscribeTo(params T[] itemsToSubscribe)
        {
            // Items already pending in either set are not added again, and removing the incoming
            // items from the unsubscribe set cancels any pending unsubscribe. Example:
            // UnsubscribeFrom(5) then SubscribeTo(5) leaves both sets empty.
            var symbolsToUnsubscribe = itemsToSubscribe.Except(_itemsToSubscribe).Except(_itemsToUnsubscribe);
            _itemsToSubscribe.AddRange(symbolsToUnsubscribe);
            _itemsToUnsubscribe.RemoveRange(itemsToSubscribe);
        }

        public void UnsubscribeFrom(params T[] itemsToUnsubscribe)
        {
            // This mirrors SubscribeTo: SubscribeTo(5) then UnsubscribeFrom(5) also leaves both
            // sets empty.
            var symbolsToUnsubscribe = itemsToUnsubscribe.Except(_itemsToSubscribe).Except(_itemsToUnsubscribe);
            _itemsToUnsubscribe.AddRange(symbolsToUnsubscribe);
            _itemsToSubscribe.RemoveRange(itemsToUnsubscribe);
        }

        public event Action<SubscriptionAggregatorEventAgrs<T>> Tick;

        public void Clear()
        {
            _itemsToSubscribe.Clear();
            _itemsToUnsubscribe.Clear();
        }

        private void OnTick()
        {
            // A tick with nothing pending raises no event.
            if (_itemsToSubscribe.IsEmpty() && _itemsToUnsubscribe.IsEmpty())
            {
                return;
            }

            // The arrays are copied before the sets are cleared, so the event carries this batch
            // while later calls start a fresh one.
            var args = new SubscriptionAggregatorEventAgrs<T>(_itemsToSubscribe.ToArray(), _itemsToUnsubscribe.ToArray());
            _itemsToSubscribe.Clear();
            _itemsToUnsubscribe.Clear();

            Tick.Raise(args);
        }

        public void Dispose()
        {
            _timer.Tick -= OnTick;
            _timer.Dispose();
        }
    }

    public class SubscriptionAggregatorEventAgrs<T>
    {
        public SubscriptionAggregatorEventAgrs(T[] symbolsToSubscribe, T[] symbolsToUnsubscribe)
        {
            SymbolsToSubscribe = symbolsToSubscribe;
            SymbolsToUnsubscribe = symbolsToUnsubscribe;
        }

        public T[] SymbolsToSubscribe { get; }
        public T[] SymbolsToUnsubscribe { get; }
    }
}
