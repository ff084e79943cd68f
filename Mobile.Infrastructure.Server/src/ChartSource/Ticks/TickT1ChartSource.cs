/*
 * Chart source for one-tick frames: it loads tick history going back in time, in pages of 8000,
 * and appends live quotes once the initial load is done. The initial load resubscribes to quotes,
 * fetches the symbol's live quote, and uses its time as a boundary. History is requested up to one
 * millisecond before that time, and live quotes with trusted server time at or before it are
 * dropped. Live quotes are queued and moved into the data only after IsInitialLoaded. Each later
 * history page ends one millisecond before the oldest loaded tick.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Core.Tools.Cancellation;
using Mobile.Domain.Promises;
using Mobile.Domain.TickCharts;

namespace Mobile.Infrastructure.Server.ChartSource.Ticks
{
    [Export(InstanceKind.MultiInstance, typeof(TickT1ChartSource))]
    public sealed class TickT1ChartSource : ChartSourceBase<TicksSourceData>, ILiveQuoteListener
    {
        public const int LoadTicksCountPerRequest = 8000;

        private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
        private readonly Queue<ChartQuote> _pendingLiveData;
        /// <summary>
        /// Boundary between history and live data. MinValue means no live quote is known, and every
        /// live quote is then ignored.
        /// </summary>
        private DateTime _initialQuoteTime;

        public TickT1ChartSource(string symbolName,
                                 IChartSourceCacheProvider cacheProvider,
                                 ISymbolRepository symbolRepository,
                                 ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
                                 IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager,
                                 IChartSourcePromiseFactory chartSourcePromiseFactory,
                                 IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
                                 IPrivateCancellationTokenFactory privateCancellationTokenFactory) :
            base(symbolName,
                 new TickFramePeriod(TickBarVolume.Ticks1),
                 new TicksSourceData(LoadTicksCountPerRequest),
                 cacheProvider,
                 symbolRepository,
                 chartSourceTokenFactory,
                 spotQuoteSubscriptionManager,
                 timeStampSubscriptionManager,
                 privateCancellationTokenFactory)
        {
            _chartSourcePromiseFactory = chartSourcePromiseFactory;
            _pendingLiveData = new Queue<ChartQuote>();
            _initialQuoteTime = DateTime.MinValue;
        }

        #region Implementation of ILiveQuoteListener

        public void HandleLiveQuote(ChartQuote chartQuote)
        {
            if (Error != null || _initialQuoteTime == DateTime.MinValue)
            {
                return;
            }

            // Quotes without trusted server time pass this check even when they are older than the
            // boundary.
            if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
            {
                return;
            }

            // Quotes that arrive before the initial load is done stay queued until a later drain.
            _pendingLiveData.Enqueue(chartQuote);

            if (IsInitialLoaded)
            {
                OnLiveDataUpdate(true);
            }
        }

        #endregion

        public override void InvokeCommand(IChartSourceCommand command)
        {
            command.Handle(Data);
        }

        protected override void OnLiveDataUpdate(bool isNewBar)
        {
            var count = 0;
            // The drain stops at the first quote that TryAdd rejects. That quote has already been
            // dequeued and is not retried, while the ones after it stay queued.
            while (_pendingLiveData.Count > 0 && Data.TryAdd(_pendingLiveData.Dequeue()))
            {
                count++;
            }

            if (count > 0)
            {
                // Listeners receive only the number of quotes actually added.
                RaiseLiveDataUpdated(count, isNewBar);
            }
        }

        protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel,
                                                                            System.Threading.CancellationToken cancellationToken)
        {
            // If resubscribing fails, the next step gets a live-quote result built with false and
            // no quote. If the live-quote step fails, the load ends failed with
            // HistoryLoadFailedMinutelyLimit.
            return UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken)
                .ContinueWith(r => _chartSourcePromiseFactory.GetSymbolLiveQuote(symbolModel, cancellationToken),
                              r => new GetSymbolLiveQuotePromiseResult(false, null))
                .ContinueWith(r => GetTickHistory(r, symbolModel, cancellationToken),
                              r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.HistoryLoadFailedMinutelyLimit));
        }

        private IPromise<ChartSourcePromiseResult> GetTickHistory(
            GetSymbolLiveQuotePromiseResult result, ISymbol symbolModel, System.Threading.CancellationToken cancellationToken)
        {
            // Quotes queued under the old boundary are discarded before a new boundary is set.
            _pendingLiveData.Clear();

            // With no live quote, the boundary is reset so HandleLiveQuote ignores every quote,
            // and the load succeeds with empty data.
            if (result.ChartQuote == null)
            {
                _initialQuoteTime = DateTime.MinValue;
                return Promise.WithResult(
                    ChartSourcePromiseResult.CreateSuccess(TicksSourceData.Empty));
            }

            _initialQuoteTime = result.ChartQuote.Value.Time;
            // Subtracting one millisecond keeps the boundary quote out of history. For example, a
            // live quote at 12:00:00.500 requests up to 8000 ticks ending at 12:00:00.499.
            return _chartSourcePromiseFactory.GetTicksHistory(
                symbolModel, _initialQuoteTime.AddMilliseconds(-1), LoadTicksCountPerRequest, cancellationToken);
        }

        protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, System.Threading.CancellationToken cancellationToken)
        {
            // Paging back needs an oldest tick, so calling this with no data throws.
            if (Count == 0)
            {
                throw new InvalidOperationException();
            }

            // OpenTime[0] is the oldest loaded tick. The page ends one millisecond before it, so
            // that tick is not loaded twice.
            return _chartSourcePromiseFactory.GetTicksHistory(
                symbolModel, Data.OpenTime[0].AddMilliseconds(-1), LoadTicksCountPerRequest, cancellationToken);
        }
    }
}
