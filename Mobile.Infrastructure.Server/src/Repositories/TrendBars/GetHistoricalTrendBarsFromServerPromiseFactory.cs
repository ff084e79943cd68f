/*
 * Builds trend-bar history promises. It holds the shared communicator, account repository,
 * translator and request tracker, which are injected once into this single-instance export. Create
 * passes them into each new promise together with the per-call symbol, time frame, range, bar type
 * and cancellation token.
 */
using System;
using System.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Server.Trendbars.Translators;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
	[Export(InstanceKind.SingleInstance, typeof(IGetHistoricalTrendBarsFromServerPromiseFactory))]
	public class GetHistoricalTrendBarsFromServerPromiseFactory : IGetHistoricalTrendBarsFromServerPromiseFactory
	{
		private readonly IServerCommunicator _communicator;
		private readonly IHangingTrendbarRequestsTrackingService _hangingTrendbarRequestsTrackingService;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private readonly IProtoTrendBarTranslator _translator;

		public GetHistoricalTrendBarsFromServerPromiseFactory(IServerCommunicator communicator, ITradingAccountInfoRepository tradingAccountInfoRepository, IProtoTrendBarTranslator translator, IHangingTrendbarRequestsTrackingService hangingTrendbarRequestsTrackingService)
		{
			_communicator = communicator;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_translator = translator;

			_hangingTrendbarRequestsTrackingService = hangingTrendbarRequestsTrackingService;
		}

		public IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult> Create(bool isHeikinAshi, ISymbol symbol, TimeFrame timeFrame, DateTime fromTimestamp, DateTime toTimestamp, CancellationToken cancellationToken)
		{
			// The returned promise has sent nothing yet; the caller must call Begin to send the
			// request.
			return new GetHistoricalTrendBarsFromServerPromise(isHeikinAshi, _tradingAccountInfoRepository, symbol, timeFrame, fromTimestamp, toTimestamp, _communicator, _translator, _hangingTrendbarRequestsTrackingService, cancellationToken);
		}
	}
}
