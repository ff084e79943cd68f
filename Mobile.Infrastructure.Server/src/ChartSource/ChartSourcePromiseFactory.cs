/*
 * Builds the promises that chart sources use to fetch history and live data from the server, with
 * one method per kind of data. Each method passes the request parameters on to collaborators
 * captured in the constructor. Server-backed requests get the server communicator and a proto
 * translator, tick history gets a historical ticks provider factory, and the live requests get a
 * main-thread timer factory so they can time out. Range and renko history go through a retrying
 * wrapper. On every attempt it rebuilds a fresh inner promise from a lambda and consults a retry
 * scheduler held for the lifetime of this factory.
 */
using System;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Connection.Translators;
using Mobile.Domain.Chart;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.ChartSource.FrequencyLimit;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Infrastructure.Server.ChartSource.TickBars;
using Mobile.Infrastructure.Server.ChartSource.Ticks;
using Mobile.Infrastructure.Server.Repositories.TrendBars;
using Mobile.Infrastructure.Server.Symbol.Quotes;
using ChartQuote = Mobile.Domain.ChartSource.ChartQuote;
#pragma warning disable CS0612

namespace Mobile.Infrastructure.Server.ChartSource
{
	[Export(typeof(IChartSourcePromiseFactory))]
	public class ChartSourcePromiseFactory : IChartSourcePromiseFactory
	{
		public ChartSourcePromiseFactory(IServerCommunicator serverCommunicator,
			IProtoSpotEventToSpotQuoteTranslator protoSpotEventToSpotQuoteTranslator,
			IProtoTickBarTranslator protoTickBarTranslator,
			IProtoRenkoBidTranslator protoRenkoBidTranslator, IProtoRangeBarTranslator protoRangeBarTranslator,
			IRenkoBarAggregatorFactory renkoBarAggregatorFactory,
			IFactory<IHistoricalTicksProvider> historicalTicksProviderFactory,
			IPowerConsumingMainThreadTimerFactory timerFactory,
			IFactory<IGetBarsHistoryPromiseRetryScheduler> getRangeBarsHistoryPromiseRetrySchedulerFactory)
		{
			// Both schedulers come from separate Create calls on the same factory. All range
			// requests share one scheduler reference, and all renko requests share the other.
			_getRangeBarsHistoryPromiseRetryScheduler = getRangeBarsHistoryPromiseRetrySchedulerFactory.Create();
			_getRenkoBarsHistoryPromiseRetryScheduler = getRangeBarsHistoryPromiseRetrySchedulerFactory.Create();
			_serverCommunicator = serverCommunicator;
			_protoSpotEventToSpotQuoteTranslator = protoSpotEventToSpotQuoteTranslator;
			_protoTickBarTranslator = protoTickBarTranslator;
			_protoRenkoBidTranslator = protoRenkoBidTranslator;
			_protoRangeBarTranslator = protoRangeBarTranslator;
			_renkoBarAggregatorFactory = renkoBarAggregatorFactory;
			_historicalTicksProviderFactory = historicalTicksProviderFactory;
			_timerFactory = timerFactory;
		}

		public IPromise<ChartSourcePromiseResult> GetTicksHistory(ISymbol symbolModel, DateTime endTime,
			int count, CancellationToken cancellationToken)
		{
			// Tick history is the one request here that gets the ticks provider factory instead of
			// the server communicator.
			return new GetTicksHistoryPromise(symbolModel, endTime, count, _historicalTicksProviderFactory,
				cancellationToken);
		}

		public IPromise<ChartSourcePromiseResult> GetTickBarsHistory(ISymbol symbolModel, TickFramePeriod tickFramePeriod, DateTime endTime,
			int count, CancellationToken cancellationToken)
		{
			// Tick bar history is returned directly, without the retrying wrapper that range and
			// renko history use.
			return new GetTickBarsHistoryPromise(symbolModel, tickFramePeriod, endTime, count, _serverCommunicator,
				_protoTickBarTranslator, cancellationToken);
		}

		public IGetHistoricalDataFromServerPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>>
			GetRangeBarsHistory(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, DateTime endTime,
				int count, CancellationToken cancellationToken, bool alwaysTakeLastBarAsLive)
		{
			// The retrying promise is returned without being begun. The lambda starts each inner
			// range-bar promise when the wrapper asks for a new attempt, so every retry issues a
			// new server request with the same symbol, period, end time and count.
			return
				new GetHistoryBarsExecutablePromiseWithRetry<TrendBar>(cancellationToken,
					new GetHistoryBarsPromiseFactoryWrapper<TrendBar>(() =>
						new GetRangeBarsHistoryPromise(symbolModel, rangeFramePeriod, endTime, count, _serverCommunicator,
							_protoRangeBarTranslator, cancellationToken, alwaysTakeLastBarAsLive).Begin()),
					_getRangeBarsHistoryPromiseRetryScheduler);
		}

		public IPromise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>> GetRenkoBarsHistory(ISymbol symbolModel,
			RenkoFramePeriod renkoFramePeriod, DateTime endTime, int count, CancellationToken cancellationToken)
		{
			// Unlike the range variant, the retrying wrapper itself is begun before it is
			// returned. The lambda hands back an inner renko promise without calling Begin on it.
			return new GetHistoryBarsExecutablePromiseWithRetry<ChartQuote?>(cancellationToken,
				new GetHistoryBarsPromiseFactoryWrapper<ChartQuote?>(() =>
					new GetRenkoBarsHistoryPromise(symbolModel, renkoFramePeriod, endTime, count, _serverCommunicator,
						_protoRenkoBidTranslator, _renkoBarAggregatorFactory, cancellationToken)), _getRenkoBarsHistoryPromiseRetryScheduler).Begin();
		}

		public IPromise<GetSymbolLiveQuotePromiseResult> GetSymbolLiveQuote(ISymbol symbolModel,
			CancellationToken cancellationToken)
		{
			// Constructing this promise already registers its spot-event callback and sends the
			// request, so no separate start call is needed.
			return new GetSymbolLiveQuotePromise(symbolModel, _serverCommunicator, _protoSpotEventToSpotQuoteTranslator,
			    _timerFactory, cancellationToken);
		}

    #pragma warning restore CS0612

		public IPromise<GetSymbolLiveTickBarPromiseResult> GetSymbolLiveTickBar(ISymbol symbolModel,
			TickFramePeriod tickFramePeriod, CancellationToken cancellationToken)
		{
			// Uses the same tick bar translator as GetTickBarsHistory, together with the timer
			// factory for its timeout.
			return new GetSymbolLiveTickBarPromise(symbolModel, tickFramePeriod, _serverCommunicator,
			    _protoTickBarTranslator, _timerFactory, cancellationToken);
		}

		/// <summary>
		/// Held for the factory's lifetime, so any state the scheduler keeps spans every range
		/// history request made through this factory.
		/// </summary>
		private readonly IGetBarsHistoryPromiseRetryScheduler _getRangeBarsHistoryPromiseRetryScheduler;
		private readonly IGetBarsHistoryPromiseRetryScheduler _getRenkoBarsHistoryPromiseRetryScheduler;
		private readonly IFactory<IHistoricalTicksProvider> _historicalTicksProviderFactory;
		private readonly IProtoRangeBarTranslator _protoRangeBarTranslator;
		private readonly IProtoRenkoBidTranslator _protoRenkoBidTranslator;
		private readonly IProtoSpotEventToSpotQuoteTranslator _protoSpotEventToSpotQuoteTranslator;
		private readonly IProtoTickBarTranslator _protoTickBarTranslator;
		private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;
		/// <summary>
		/// Shared by every server-backed promise this factory creates.
		/// </summary>
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;
	}
}
