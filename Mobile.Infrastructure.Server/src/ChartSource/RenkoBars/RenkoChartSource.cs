/*
 * Provides a renko chart source. The initial load resubscribes to quotes, fetches one live quote,
 * requests history up to that quote's time and then creates the aggregator with the result's live
 * data. Live quotes queue in _pendingLiveData and, once loaded, are drained into the aggregator
 * and flushed as one update. Older pages are requested from the first loaded bar, and a page with
 * more bars than MaxRenkoBarsOnChart sets an error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Symbols.Quotes;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.ChartSource.Cache;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
	[Export(InstanceKind.Multi, typeof(RenkoChartSource))]
	public sealed class RenkoChartSource : ChartSourceBase<TrendBarsSourceData>, ILiveQuoteListener
	{
		public const int LoadBarsCountPerRequest = 1000;
		private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
		private readonly IOriginRestrictions _originRestrictions;
		private readonly Queue<ChartQuote> _pendingLiveData;
		private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;
	    private IRenkoBarAggregator _aggregator;
	    private DateTime _initialQuoteTime;

		public RenkoChartSource(
			string symbolName,
			ChartFramePeriod framePeriod,
			IChartSourceCacheProvider cacheProvider,
			ISymbolRepository symbolRepository,
			ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
			IQuoteTimeStampSubscriptionManager quoteTimeStampSubscriptionManager,
			IRenkoBarAggregatorFactory renkoBarAggregatorFactory,
			IChartSourcePromiseFactory chartSourcePromiseFactory,
			IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
			IOriginRestrictions originRestrictions,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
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
			_renkoBarAggregatorFactory = renkoBarAggregatorFactory;
			_chartSourcePromiseFactory = chartSourcePromiseFactory;
			_pendingLiveData = new Queue<ChartQuote>();
			_initialQuoteTime = DateTime.MinValue;
		}

		public void HandleLiveQuote(ChartQuote chartQuote)
		{
			// Quotes are dropped after an error and while no initial quote is known, which
			// includes loads that found no live quote.
			if (Error != null || _initialQuoteTime == DateTime.MinValue)
				return;

			// Trusted quotes at or before the initial quote time are already covered by the
			// history requested up to that time.
			if (chartQuote.IsTrustedServerTime && chartQuote.Time <= _initialQuoteTime)
				return;

			_pendingLiveData.Enqueue(chartQuote);

			// Before the initial load finishes, quotes only accumulate in the queue.
			if (IsInitialLoaded)
				OnLiveDataUpdate();
		}

		public override void InvokeCommand(IChartSourceCommand command)
		{
			command.Handle(Data);
		}

		protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			var renkoFramePeriod = (RenkoFramePeriod)FramePeriod;
			// Cleared so no aggregator from an earlier load is used; OnLiveDataUpdate throws until
			// InitializeAggregator runs again.
			_aggregator = null;

			// The second lambda of each ContinueWith gives that step's fallback result: a
			// quote-less result, or a TooManyBarsInResponse failure.
			return UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken)
				.ContinueWith(
					r => _chartSourcePromiseFactory.GetSymbolLiveQuote(symbolModel, cancellationToken),
					_ => new GetSymbolLiveQuotePromiseResult(false, null))
				.ContinueWith(
					r => GetHistory(r, symbolModel, cancellationToken),
					_ => ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.TooManyBarsInResponse))
				.OnSuccess(r => InitializeAggregator(symbolModel, renkoFramePeriod, r.LiveData));
		}

		private IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetHistory(
			GetSymbolLiveQuotePromiseResult result,
			ISymbol symbolModel,
			CancellationToken cancellationToken)
		{
			var rangeFramePeriod = (RenkoFramePeriod)FramePeriod;

			// Quotes queued by an earlier load are discarded so they never reach the new
			// aggregator.
			_pendingLiveData.Clear();

			// With no live quote the load succeeds with empty data, and _initialQuoteTime stays
			// MinValue so HandleLiveQuote keeps ignoring quotes.
			if (result.ChartQuote == null)
			{
				_initialQuoteTime = DateTime.MinValue;
				var initialData = TrendBarsSourceData.Empty;
				ChartQuote? defaultValueQuote = null;
				return Promise.WithResult(
					ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(initialData, defaultValueQuote));
			}

			// The live quote is queued so the first live update applies it, and its time bounds
			// the history request.
			_pendingLiveData.Enqueue(result.ChartQuote.Value);
			_initialQuoteTime = result.ChartQuote.Value.Time;

			return _chartSourcePromiseFactory.GetRenkoBarsHistory(
				symbolModel,
				rangeFramePeriod,
				_initialQuoteTime,
				LoadBarsCountPerRequest,
				cancellationToken);
		}

		private void InitializeAggregator(
			ISymbol symbolModel,
			RenkoFramePeriod rangeFramePeriod,
			ChartQuote? initialQuote)
		{
			_aggregator = _renkoBarAggregatorFactory.Create(symbolModel, rangeFramePeriod, initialQuote);
		}

		protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(
			ISymbol symbolModel,
			CancellationToken cancellationToken)
		{
			if (Count == 0)
				throw new InvalidOperationException();

			var rangeFramePeriod = (RenkoFramePeriod)FramePeriod;
			// Each older page is requested from the open time of the first bar in Data.
			var fromTime = Data.OpenTime[0];
			return _chartSourcePromiseFactory.GetRenkoBarsHistory(
				symbolModel,
				rangeFramePeriod,
				fromTime,
				LoadBarsCountPerRequest,
				cancellationToken);
		}

		private void OnLiveDataUpdate()
		{
			OnLiveDataUpdate(false);
		}

		protected override void OnLiveDataUpdate(bool isNewBar)
		{
			if (isNewBar)
				throw new NotSupportedException();
			if (_aggregator == null)
				throw new InvalidOperationException();

			try
			{
				// Every queued quote is applied before a single Flush, so a burst of quotes yields
				// one update.
				while (_pendingLiveData.Count > 0)
				{
					var quote = _pendingLiveData.Dequeue();
					_aggregator.Apply(quote);
				}

				var aggregatorResult = _aggregator.Flush(true);
				OnLiveDataUpdated(aggregatorResult.Result, aggregatorResult.IsNewBar);
			}
			catch (OverflowException)
			{
				Error = ChartSourceErrorType.TooManyBarsInResponse;
			}
		}

		protected override void SetErrorIfNeeded(ChartSourcePromiseResult result)
		{
			// A null result or null data makes the lifted comparison false, so no error is set;
			// with a limit of 5000, a page of 1000 bars passes.
			if (result?.LoadedData?.Count > _originRestrictions.MaxRenkoBarsOnChart)
			{
				Error = ChartSourceErrorType.TooManyBarsInResponse;
			}
		}
	}
}
