/*
 * Asks the server for the current quote of a symbol and completes with the first spot event for
 * that symbol that carries a timestamp. The callback is registered and the request sent in the
 * constructor, and Cleanup unregisters the callback. If no matching event arrives within five
 * seconds, the promise still completes with success set but with a null quote. Callers must
 * therefore test ChartQuote rather than the success flag.
 */
using System;
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Core.Tools.Time;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Infrastructure.Server.Symbol.Quotes;

namespace Mobile.Infrastructure.Server.ChartSource
{
	public class GetSymbolLiveQuotePromise : PromiseWithTimeoutBase<GetSymbolLiveQuotePromiseResult>
	{
		[Obsolete("Use async await instead")]
		public GetSymbolLiveQuotePromise(ISymbol symbolModel, IServerCommunicator communicator,
			IProtoSpotEventToSpotQuoteTranslator protoSpotEventToSpotQuoteTranslator,
			IPowerConsumingMainThreadTimerFactory timerFactory,
			CancellationToken cancellationToken)
			: base(timerFactory, 5.Seconds(), cancellationToken)
		{
			_symbolModel = symbolModel;
			_communicator = communicator;
			_protoSpotEventToSpotQuoteTranslator = protoSpotEventToSpotQuoteTranslator;

			// Registered before sending, so a reply that arrives at once is not missed.
			_communicator.RegisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
			_communicator.SendRequestWithoutSubscription(CreateRequest());
		}

		private void OnProtoSpotEventReceived(ProtoSpotEvent protoSpotEvent, string errorMessage)
		{
			// Events for other symbols and events without a timestamp field are ignored, leaving
			// the promise waiting.
			if (protoSpotEvent.SymbolId != _symbolModel.Id || !protoSpotEvent.ShouldSerializeTimestamp())
			{
				return;
			}

			var spotQuote = _protoSpotEventToSpotQuoteTranslator.Translate(protoSpotEvent);

			var timestamp = spotQuote.Timestamp;
			if (!timestamp.HasValue)
			{
				// Reached only if the translator drops a timestamp that the event had.
				throw new InvalidOperationException();
			}
			// The timestamp is in milliseconds and is converted to a DateTime before the chart
			// quote is built.
			var dateTime = timestamp.Value.GetDateTimeFromMilliseconds();
			var chartQuote = new Domain.ChartSource.ChartQuote(dateTime, (double?) spotQuote.Bid, (double?) spotQuote.Ask, true);
#pragma warning disable CS0612
			RaiseCompleted(new GetSymbolLiveQuotePromiseResult(true, chartQuote));
#pragma warning restore CS0612
		}

		private ProtoCurrentTickbarReq CreateRequest()
		{
			return new ProtoCurrentTickbarReq()
			{
				SymbolId = checked((ulong) _symbolModel.Id),
				Period = AnyProtoTickbarPeriod,
			};
		}

		protected override void OnTimeout()
		{
#pragma warning disable CS0612
			// Here default is a null quote, while success is still true.
			RaiseCompleted(new GetSymbolLiveQuotePromiseResult(true, default));
#pragma warning restore CS0612
		}

		protected override void Cleanup()
		{
			// Base cleanup runs before the spot-event callback is unregistered.
			base.Cleanup();
			_communicator.UnregisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
		}

		private const int TimeoutInSeconds = 5;

		private const ProtoTickbarPeriod AnyProtoTickbarPeriod = ProtoTickbarPeriod.AnyTickbar;
		private readonly IServerCommunicator _communicator;
		private readonly IProtoSpotEventToSpotQuoteTranslator _protoSpotEventToSpotQuoteTranslator;
		private readonly ISymbol _symbolModel;
	}

	/// <summary>
	/// Result of a live quote request; ChartQuote is null when the request timed out.
	/// </summary>
	public class GetSymbolLiveQuotePromiseResult : PromiseResult
	{
		public GetSymbolLiveQuotePromiseResult(bool succeed, Domain.ChartSource.ChartQuote? chartQuote)
			: base(succeed)
		{
			ChartQuote = chartQuote;
		}
		
		public Domain.ChartSource.ChartQuote? ChartQuote { get; }
	}
}
