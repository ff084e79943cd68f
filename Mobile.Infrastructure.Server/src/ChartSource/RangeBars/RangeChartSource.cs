/*
 * Keeps the range bars of one symbol through an initial load, backward history pages and live
 * updates. The initial load resets the aggregator and the queued quotes and resubscribes to
 * quotes. It then requests the newest page through the history queue and builds the aggregator
 * from the live bar that comes with it. HandleLiveQuote queues live quotes, and OnLiveDataUpdate
 * drains them into the aggregator and passes the flushed bar to OnLiveDataUpdated. Older pages go
 * through the same queue. Any load over the origin's range-bar limit, or an aggregator overflow,
 * sets an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Symbols.Quotes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Infrastructure.Server.Repositories.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
	/// <summary>
	/// Range bars: history from the server, the last bar of the first page is the live bar the
	/// aggregator continues with the quotes that arrive afterwards.
	/// </summary>
	[Export(InstanceKind.Multi, typeof(RangeChartSource))]
	public sealed class RangeChartSource : ChartSourceBase<TrendBarsSourceData>, ILiveQuoteListener
	{
		/// <summary>
		/// Used both as the initial capacity of the data and as the page size of every request.
		/// </summary>
		public const int LoadBarsCountPerRequest = 1000;
		private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
		private readonly IOriginRestrictions _originRestrictions;
		/// <summary>
		/// Quotes wait here until the aggregator exists; only OnLiveDataUpdate removes them.
		/// </summary>
		private readonly Queue<ChartQuote> _pendingLiveData = new Queue<ChartQuote>();
		private readonly IRangeBarAggregatorFactory _rangeBarAggregatorFactory;
		private readonly IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>> _getHistoricalDataQueueService;
		private IRangeBarAggregator _aggregator;

		public RangeChartSource(
			string symbolName,
			ChartFramePeriod framePeriod,
			IChartSourceCacheProvider cacheProvider,
			ISymbolRepository symbolRepository,
			ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
			IQuoteTimeStampSubscriptionManager quoteTimeStampSubscriptionManager,
			IRangeBarAggregatorFactory rangeBarAggregatorFactory,
			IChartSourcePromiseFactory chartSourcePromiseFactory,
			IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
			IOriginRestrictions originRestrictions,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IGetHistoricalDataQueueService<ChartSourceWithLiveDataPromiseResult<TrendBar>> getHistoricalDataQueueService)
			: base(
			symbolName,
			framePeriod,
			new TrendBarsSourceData(LoadBarsCountPerRequest),
			cacheProvider,
			symbolRepository,
			chartSourceTokenFactory,
			spotQuoteSubscriptionManager,
			quoteTimeStampSubscriptionManager,
			privateCancellationTokenFactory)
		{
			_originRestrictions = originRestrictions;
			_rangeBarAggregatorFactory = rangeBarAggregatorFactory;
			_chartSourcePromiseFactory = chartSourcePromiseFactory;
			_getHistoricalDataQueueService = getHistoricalDataQueueService;
		}

		/// <summary>
		/// Quotes are dropped after an error; until the aggregator exists they only queue up.
		/// </summary>
		public void HandleLiveQuote(ChartQuote chartQuote)
		{
			if (Error != null)
				return;

			_pendingLiveData.Enqueue(chartQuote);

			// Before the initial load finishes or the aggregator is built, the quote stays queued
			// for a later update.
			if (IsInitialLoaded && _aggregator != null)
				OnLiveDataUpdate(false);
		}

		public override void InvokeCommand(IChartSourceCommand command)
		{
			command.Handle(Data);
		}

		protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			var rangeFramePeriod = (RangeFramePeriod)FramePeriod;
			// Cleared before resubscribing, so quotes from before a reload never reach the new
			// aggregator, while quotes arriving during the load are kept.
			_aggregator = null;
			_pendingLiveData.Clear();

			// A failed resubscription becomes a ServerError result instead of running the history
			// request.
			return UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken)
				.ContinueWith(
					_ => _getHistoricalDataQueueService.LoadInQueue(_chartSourcePromiseFactory.GetRangeBarsHistory(symbolModel, rangeFramePeriod,
						DateTime.UtcNow, LoadBarsCountPerRequest, cancellationToken, alwaysTakeLastBarAsLive: true), cancellationToken),
					_ => ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(ChartSourceErrorType.ServerError))
				.OnSuccess(r => _aggregator = _rangeBarAggregatorFactory.Create(symbolModel, rangeFramePeriod, r.LiveData));
		}

		protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			// The next page ends at the open time of the first loaded bar.
			if (Count == 0)
				throw new InvalidOperationException();

			var rangeFramePeriod = (RangeFramePeriod)FramePeriod;
			var fromTime = Data.OpenTime[0];
			// The factory's request starts when the queue begins it.
			return _getHistoricalDataQueueService.LoadInQueue(_chartSourcePromiseFactory.GetRangeBarsHistory(symbolModel, rangeFramePeriod,
				fromTime, LoadBarsCountPerRequest, cancellationToken, alwaysTakeLastBarAsLive: false), cancellationToken);
		}

		protected override void OnLiveDataUpdate(bool isNewBar)
		{
			// The aggregator decides when a bar starts, so callers must pass false; the flushed
			// result carries its own new-bar flag.
			if (isNewBar)
				throw new NotSupportedException();
			if (_aggregator == null)
				throw new InvalidOperationException();

			try
			{
				// All queued quotes are applied before one Flush, so a burst of quotes produces a
				// single update.
				while (_pendingLiveData.Count > 0)
				{
					_aggregator.Apply(_pendingLiveData.Dequeue());
				}

				var aggregatorResult = _aggregator.Flush();
				OnLiveDataUpdated(aggregatorResult.Result, aggregatorResult.IsNewBar);
			}
			catch (OverflowException)
			{
				// After this, HandleLiveQuote drops every further quote, and quotes still queued
				// behind the failing one are not applied.
				Error = ChartSourceErrorType.TooManyBarsInResponse;
			}
		}

		protected override void SetErrorIfNeeded(ChartSourcePromiseResult result)
		{
			// A null result or null data compares as false; only a count strictly above the limit
			// sets the error.
			if (result?.LoadedData?.Count > _originRestrictions.MaxRangeBarsOnChart)
			{
				Error = ChartSourceErrorType.TooManyBarsInResponse;
			}
		}
	}
}
