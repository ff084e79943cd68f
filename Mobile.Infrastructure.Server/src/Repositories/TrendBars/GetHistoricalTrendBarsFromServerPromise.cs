/*
 * Requests one range of historical trend bars for a symbol from the server and turns the reply
 * into domain bars. Begin checks that the communicator is ready, then sends the request, registers
 * it with the hanging-request tracker and waits for Complete. OnServerRequestComplete detaches
 * itself and reports the request as finished to the tracker. It then translates and filters the
 * bars and completes the promise once. A trailing bar that carries a last-update time is split off
 * and returned separately from the finished bars.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Time;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Infrastructure.Server.Services;
using Mobile.Infrastructure.Server.Trendbars;
using Mobile.Infrastructure.Server.Trendbars.Translators;

namespace Mobile.Infrastructure.Server.Repositories.TrendBars
{
	public class GetHistoricalTrendBarsFromServerPromise : ExecutablePromiseBase<HistoricalTrendBarsPromiseResult>, IGetHistoricalDataFromServerPromise<HistoricalTrendBarsPromiseResult>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GetHistoricalTrendBarsFromServerPromise");
		private readonly ICommunicator _communicator;
		private readonly DateTime _fromTimestamp;
		private readonly IHangingTrendbarRequestsTrackingService _hangingTrendbarRequestsTrackingService;
		private readonly bool _isHeikinAshi;
		private readonly int _symbolDigits;
		private readonly long _symbolId;
		private readonly string _symbolName;
		private readonly TimeFrame _timeFrame;
		private readonly DateTime _toTimestamp;
		private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
		private readonly IProtoTrendBarTranslator _translator;
		/// <summary>
		/// Null until Begin sends the request, so the handlers check it before detaching.
		/// </summary>
		private IServerRequest _serverRequest;

		/// <summary>
		/// Only the symbol's id, digit count and name are copied; the symbol object itself is not
		/// kept.
		/// </summary>
		public GetHistoricalTrendBarsFromServerPromise(bool isHeikinAshi, ITradingAccountInfoRepository tradingAccountInfoRepository, ISymbol symbol, TimeFrame timeFrame, DateTime fromTimestamp, DateTime toTimestamp, ICommunicator communicator, IProtoTrendBarTranslator translator, IHangingTrendbarRequestsTrackingService hangingTrendbarRequestsTrackingService, CancellationToken cancellationToken)
			: base(cancellationToken)
		{
			_symbolId = symbol.Id;
			_symbolDigits = symbol.DigitsInfo.Digits;
			_symbolName = symbol.Name;
			_isHeikinAshi = isHeikinAshi;
			_tradingAccountInfoRepository = tradingAccountInfoRepository;
			_timeFrame = timeFrame;
			_fromTimestamp = fromTimestamp;
			_toTimestamp = toTimestamp;
			_communicator = communicator;
			_translator = translator;
			_hangingTrendbarRequestsTrackingService = hangingTrendbarRequestsTrackingService;
		}

		public override IPromise<HistoricalTrendBarsPromiseResult> Begin()
		{
			// If the communicator is not ready, the promise completes with Failure at once and no
			// request or tracking entry is created.
			if (!_communicator.IsReady)
			{
				RaiseCompleted(HistoricalTrendBarsPromiseResult.Failure);
				return this;
			}

			var fromDateTimeInMilliseconds = GetMilliseconds(_fromTimestamp);
			var toDateTimeInMilliseconds = GetMilliseconds(_toTimestamp);
			// An inverted range is only logged, together with the current stack trace; the request
			// is still built and sent with the same values.
			if (fromDateTimeInMilliseconds > toDateTimeInMilliseconds)
			{
				_logger.Info($"fromDateTimeInMilliseconds: {fromDateTimeInMilliseconds}, toDateTimeInMilliseconds: {toDateTimeInMilliseconds}");
				_logger.Info(Environment.StackTrace);
				_logger.Error($"XT-10108 Invalid dates for the request");
			}

			var requestMessage = new ProtoTrendbarListReq
			{
				SymbolId = _symbolId,
				Period = TimeFrameConverterExtension.ToProtoTimeframe(_timeFrame),
				FromTimestamp = fromDateTimeInMilliseconds,
				ToTimestamp = toDateTimeInMilliseconds,
				Type = _isHeikinAshi ? ProtoTrendbarType.HaTrendbarType : ProtoTrendbarType.OhlcTrendbarType
			};

			// The request is registered with the tracker under its client message id, and only
			// then is the completion handler attached.
			_serverRequest = _communicator.SendRequest(requestMessage);

			_hangingTrendbarRequestsTrackingService.OnRequestedStarted(_symbolId, _serverRequest.ClientMessageId);

			_serverRequest.Complete += OnServerRequestComplete;

			return this;
		}

		protected override void OnCancelled()
		{
			// Cancelling before Begin has sent anything leaves _serverRequest null, so there is
			// nothing to detach.
			if (_serverRequest != null)
			{
				_serverRequest.Complete -= OnServerRequestComplete;
			}

			base.OnCancelled();
		}

		private void OnServerRequestComplete(OperationResultArgs result)
		{
			// The handler detaches itself first, so the promise completes no more than once for
			// this request. The tracker then gets the same id that was passed to
			// OnRequestedStarted.
			if (_serverRequest != null)
			{
				_serverRequest.Complete -= OnServerRequestComplete;

				_hangingTrendbarRequestsTrackingService.OnRequestCompleted(_symbolId, _serverRequest.ClientMessageId);
			}

			// A failed request and a reply of any other message type are both reported as Failure.
			if (!result.Succeed || !(result.Response is ProtoTrendbarListRes trendBarsResponse))
			{
				RaiseCompleted(HistoricalTrendBarsPromiseResult.Failure);
				return;
			}

			// A type mismatch is only logged; the OHLC bars are still translated and returned.
			if (trendBarsResponse.Type == ProtoTrendbarType.OhlcTrendbarType && _isHeikinAshi)
			{
				_logger.DevError("Requested HA bars, but OHLC received. We expect only HA bars here.");
			}

			var bars = new List<TrendBar>(trendBarsResponse.Trendbar.Count);
			// Bid Candlesticks

			foreach (var protoBar in trendBarsResponse.Trendbar)
			{
				if (!IsValidBar(protoBar))
				{
					continue;
				}

				try
				{
					// The close price is the low plus its delta, computed in checked ulong
					// arithmetic. For example, Low 100000 with DeltaClose 250 gives 100250. If the
					// sum overflows, the catch below logs the bar's fields and drops only that
					// bar.
					var bidCloseRaw = checked((ulong)protoBar.Low + protoBar.DeltaClose);
					var translatedTrendBar = _translator.Translate(protoBar, _symbolDigits, bidCloseRaw);

					if (!HasValidOpenTime(translatedTrendBar))
					{
						continue;
					}

					bars.Add(translatedTrendBar);
				}
				catch (OverflowException)
				{
					_logger.Warn("RequestId: " + _serverRequest?.ClientMessageId);
					_logger.Warn($"SymbolId: {_symbolId}");
					_logger.Warn($"Volume: {protoBar.Volume}");
					_logger.Warn($"Period: {trendBarsResponse.Type}");
					_logger.Warn($"Low: {protoBar.Low}");
					_logger.Warn($"DeltaOpen: {protoBar.DeltaOpen}");
					_logger.Warn($"DeltaClose: {protoBar.DeltaClose}");
					_logger.Warn($"DeltaHigh: {protoBar.DeltaHigh}");
					_logger.Warn($"UtcTimestampInMinutes: {protoBar.UtcTimestampInMinutes}");
					_logger.Warn($"UtcTimestamp: {UnixTimeFormatHelper.GetDateTimeFromMinutes(protoBar.UtcTimestampInMinutes)}");
					_logger.Error($"Invalid historical bar detected:[{_tradingAccountInfoRepository.TradingAccountInfo.Login}], [{_symbolName}], [{trendBarsResponse.Type}]");
				}
			}

			// Suppose three bars are left and the last one has UtcLastUpdate set. The array then
			// holds the first two, and the last is returned as the separate last bar. If
			// UtcLastUpdate is null, all three stay in the array and the last bar is null.
			var lastTrendbar = bars.LastOrDefault();
			var trendbars = bars.ToArray();
			if (lastTrendbar != null)
			{
				if (lastTrendbar.UtcLastUpdate != null)
				{
					trendbars = bars.SkipLast(1).ToArray();
					var real = trendbars.LastOrDefault();
					// This fires when the split-off bar has the same open time as the bar now last
					// in the array; it is only logged.
					if (lastTrendbar.OpenDateTime == real?.OpenDateTime)
					{
						_logger.Info($"CTXM-10624. Last historical trend bar: {real?.FormatForDebug()}");
					}
				}
				else
				{
					lastTrendbar = null;
				}
			}

			// Here result.Succeed is always true, because failed requests returned earlier. The
			// array may be empty if every bar was filtered out.
			RaiseCompleted(new HistoricalTrendBarsPromiseResult(result.Succeed, trendbars, lastTrendbar));
		}

		private bool HasValidOpenTime(TrendBar trendbar)
		{
			// Both ends are inclusive, so a bar opening exactly at the from or to time is kept.
			var hasValidOpenTime = trendbar.OpenDateTime.DateTime >= _fromTimestamp && trendbar.OpenDateTime.DateTime <= _toTimestamp;
			if (!hasValidOpenTime)
			{
				_logger.Info($"Received trend bar with wrong open time from server: {trendbar}, requested bars for range: {_fromTimestamp} - {_toTimestamp}");
				_logger.Info("CA-4084: Trend bar open time is out of range");
			}

			return hasValidOpenTime;
		}

		private static bool IsValidBar(ProtoTrendbar protoTrendbar)
		{
			// Bars with a zero or negative low are skipped without any log entry.
			return protoTrendbar.Low > 0;
		}

		private static long GetMilliseconds(DateTime timestamp)
		{
			var milliseconds = timestamp.GetTotalMillisecondsFrom1970();
			// Times before 1970 give a negative value, which is clamped to 0.
			return milliseconds < 0 ? 0 : milliseconds;
		}
	}
}
