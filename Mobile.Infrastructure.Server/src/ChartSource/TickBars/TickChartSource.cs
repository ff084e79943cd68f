/*
 * Serves tick-count bars for one symbol. The initial load resubscribes to quotes, waits for the
 * time service, fetches the server's live tick bar and then the history before it, and builds an
 * aggregator seeded with that bar. Live quotes are queued and drained into the aggregator once the
 * initial load is done; a drain that changes anything is flushed and handed to the base class.
 * _initialQuoteTime gates the live path: it stays MinValue until a live bar with a last quote time
 * arrives, and quotes stamped at or before it are dropped. Further history pages step back from
 * the oldest loaded bar.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.Cache;
using Common.Domain.Symbols.Quotes;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
	[Export(InstanceKind.Instance, typeof (TickChartSource))]
	public sealed class TickChartSource : ChartSourceBase<TrendBarsSourceData>, ILiveQuoteListener
	{
		/// <summary>
		/// Number of bars asked for in each history request, also used as the initial data
		/// capacity.
		/// </summary>
		public const int LoadBarsCountPerRequest = 2000;

		private readonly IChartSourcePromiseFactory _chartSourcePromiseFactory;
		private readonly Queue<ChartQuote> _pendingLiveData;
		private readonly ITickBarAggregatorFactory _tickBarAggregatorFactory;
		private readonly ITimeServiceReadyStatusPromiseFactory _timeServiceReadyStatusPromiseFactory;

		private ITickBarAggregator _aggregator;
		private DateTime _initialQuoteTime;

		public TickChartSource(string symbolName, ChartFramePeriod framePeriod, IChartSourceCacheProvider cacheProvider,
			ISymbolRepository symbolRepository, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager,
			IQuoteTimeStampSubscriptionManager timeStampSubscriptionManager,
			IChartSourcePromiseFactory chartSourcePromiseFactory, ITickBarAggregatorFactory tickBarAggregatorFactory,
			IFactory<IChartSource, IChartSourceToken> chartSourceTokenFactory,
			ITimeServiceReadyStatusPromiseFactory timeServiceReadyStatusPromiseFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory)
			: base(symbolName, framePeriod, new TrendBarsSourceData(LoadBarsCountPerRequest), cacheProvider,
				symbolRepository, chartSourceTokenFactory, spotQuoteSubscriptionManager, timeStampSubscriptionManager, privateCancellationTokenFactory)
		{
			_chartSourcePromiseFactory = chartSourcePromiseFactory;
			_tickBarAggregatorFactory = tickBarAggregatorFactory;
			_timeServiceReadyStatusPromiseFactory = timeServiceReadyStatusPromiseFactory;
			_pendingLiveData = new Queue<ChartQuote>();
			_initialQuoteTime = DateTime.MinValue;
		}

		public void HandleLiveQuote(ChartQuote chartQuote)
		{
			// Quotes are ignored after an error and while no live bar's last quote time is known.
			if (Error != null ||
				_initialQuoteTime == DateTime.MinValue)
			{
				return;
			}

			// A quote with a trusted server time at or before the live bar's last quote is already
			// counted in that bar; quotes without a trusted time cannot be compared and are kept.
			if (chartQuote.IsTrustedServerTime &&
				chartQuote.Time <= _initialQuoteTime)
			{
				return;
			}

			_pendingLiveData.Enqueue(chartQuote);

			// Until the initial load completes, quotes only accumulate in the queue and are
			// applied by a later drain.
			if (IsInitialLoaded)
			{
				OnLiveDataUpdate();
			}
		}

		public override void InvokeCommand(IChartSourceCommand command)
		{
			command.Handle(Data);
		}

		protected override IPromise<ChartSourcePromiseResult> OnInitialLoad(ISymbol symbolModel, CancellationToken cancellationToken)
		{
			var profile = (TickFramePeriod) FramePeriod;
			// No aggregator exists until GetTickHistory builds one from the freshly fetched live
			// bar.
			_aggregator = null;

			return UnsubscribeFromQuotesAndSubscribeAgain(symbolModel, cancellationToken).
				ContinueWith(result =>
				{
					return _timeServiceReadyStatusPromiseFactory.Create(cancellationToken);
				}).ContinueWith(r => _chartSourcePromiseFactory.GetSymbolLiveTickBar(symbolModel, profile, cancellationToken),
						r => GetSymbolLiveTickBarPromiseResult.CreateFailed()).
					ContinueWith(r => GetTickHistory(r, symbolModel, cancellationToken),
						r => ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.TimeOut));
		}

		private IPromise<ChartSourcePromiseResult> GetTickHistory(GetSymbolLiveTickBarPromiseResult result,
			ISymbol symbolModel, CancellationToken cancellationToken)
		{
			var profile = (TickFramePeriod) FramePeriod;
			// Seeding with the live bar lets new ticks continue it; the queue is cleared before
			// _initialQuoteTime is set, so stale queued quotes are not applied to the new bar.
			_aggregator = _tickBarAggregatorFactory.Create(profile, result.LiveTickBar);
			_pendingLiveData.Clear();

			// Without a live bar or its last quote time the chart loads empty and
			// _initialQuoteTime returns to MinValue, so all live quotes are ignored until the next
			// initial load.
			if (result.LiveTickBar == null || result.LastQuoteTime == null)
			{
				_initialQuoteTime = DateTime.MinValue;
				return Promise.WithResult(ChartSourcePromiseResult.CreateSuccess(TrendBarsSourceData.Empty));
			}

			_initialQuoteTime = result.LastQuoteTime.Value;

			// History ends 1 ms before the live bar opens so that bar is not loaded twice.
			return _chartSourcePromiseFactory
				.GetTickBarsHistory(symbolModel, profile,
					result.LiveTickBar.OpenDateTime.DateTime.AddMilliseconds(-1),
					LoadBarsCountPerRequest, cancellationToken);
		}

		protected override IPromise<ChartSourcePromiseResult> OnHistoryLoad(ISymbol symbolModel,
			CancellationToken cancellationToken)
		{
			// Paging back needs an oldest bar to start from.
			if (Count == 0)
			{
				throw new InvalidOperationException();
			}

			var profile = (TickFramePeriod) FramePeriod;
			// For example, an oldest bar opening at 10:00:00.000 requests bars up to 09:59:59.999.
			var date = Data.OpenTime[0].AddMilliseconds(-1);
			return _chartSourcePromiseFactory.GetTickBarsHistory(symbolModel, profile, date,
				LoadBarsCountPerRequest, cancellationToken);
		}

		private void OnLiveDataUpdate()
		{
			OnLiveDataUpdate(false);
		}

		protected override void OnLiveDataUpdate(bool isNewBar)
		{
			// New bars are only reported through the aggregator's flag, so a request with true is
			// refused.
			if (isNewBar)
			{
				throw new NotSupportedException();
			}

			if (_aggregator == null)
			{
				throw new InvalidOperationException();
			}
			var aggregatedDataHasBeenChanged = false;

			while (_pendingLiveData.Count > 0)
			{
				// Every queued quote is drained, and one changing quote is enough to trigger a
				// flush.
				aggregatedDataHasBeenChanged |= _aggregator.Apply(_pendingLiveData.Dequeue());
			}

			if (!aggregatedDataHasBeenChanged)
			{
				return;
			}

			// The flushed batch carries the flag saying whether a bar opened since the last flush.
			var result=_aggregator.Flush();
			OnLiveDataUpdated(result.Result, result.IsNewBar);
		}
	}
}
