/*
 * Asks the server for the current tick bar of one symbol and completes with it, or with an empty
 * success after five seconds. The constructor registers the spot-event callback before it sends
 * the request, so a reply that arrives straight away is not missed. The reply comes back as a spot
 * event, filtered by symbol id. The first tick bar of a matching event is translated with the
 * symbol's digits, and the event timestamp, when set, becomes the last quote time. Cleanup removes
 * the callback.
 */
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;
using Mobile.Connection.Translators;
using Mobile.Infrastructure.Server.Extensions;
using TickBarPeriodExtensions = Mobile.Infrastructure.Server.Extensions.TickBarPeriodExtensions;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetSymbolLiveTickBarPromise : PromiseWithTimeoutBase<GetSymbolLiveTickBarPromiseResult>
    {
        private const int TimeoutInSeconds = 5;
        private readonly IServerCommunicator _communicator;
        private readonly ProtoTickbarPeriod _period;
        private readonly IProtoTickBarTranslator _protoTickBarTranslator;
        private readonly ISymbol _symbolModel;

        public GetSymbolLiveTickBarPromise(
            ISymbol symbolModel,
            TickFramePeriod tickFramePeriod,
            IServerCommunicator communicator,
            IProtoTickBarTranslator protoTickBarTranslator,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            CancellationToken cancellationToken) : base(
            timerFactory, TimeoutInSeconds.Seconds(),
            cancellationToken)
        {
            _symbolModel = symbolModel;
            _period = TickBarPeriodExtensions.ToProto(tickFramePeriod.Value);
            _communicator = communicator;
            _protoTickBarTranslator = protoTickBarTranslator;
            _communicator.RegisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);

            _communicator.SendRequestWithoutSubscription(CreateRequest());
        }

        private ProtoCurrentTickbarReq CreateRequest()
        {
            return new ProtoCurrentTickbarReq
            {
                SymbolId = (ulong)_symbolModel.Id,
                Period = _period
            };
        }

        /// <summary>
        /// The reply is the spot event of this symbol that carries the live tick bar; its
        /// timestamp is the time of the last quote.
        /// </summary>
        private void OnProtoSpotEventReceived(ProtoSpotEvent protoSpotEvent, string cmdId)
        {
            // IsCompleted drops events that arrive after a timeout or after the first match.
            // Events for other symbols, or with no tick bar, are ignored and the promise keeps
            // waiting.
            if (IsCompleted || protoSpotEvent.SymbolId != _symbolModel.Id || protoSpotEvent.Tickbar.Count == 0)
            {
                return;
            }

            // Only the first tick bar in the event is translated.
            var liveTickBar = _protoTickBarTranslator.Translate(protoSpotEvent.Tickbar[0],
                _symbolModel.DigitsInfo.Digits, 1, System.DateTime.UnixEpoch);
            // ShouldSerializeTimestamp reports whether the timestamp field is set. Without it the
            // last quote time stays null.
            var lastQuoteTime = protoSpotEvent.ShouldSerializeTimestamp()
                ? Core.Tools.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoSpotEvent.Timestamp)
                : (System.DateTime?)null;

            RaiseCompleted(GetSymbolLiveTickBarPromiseResult.CreateSuccess(liveTickBar, lastQuoteTime));
        }

        /// <summary>
        /// A timeout is not a failure: it completes successfully with no bar and no time, so
        /// callers must check LiveTickBar for null.
        /// </summary>
        protected override void OnTimeout()
        {
            RaiseCompleted(GetSymbolLiveTickBarPromiseResult.CreateSuccess(null, null));
        }

        protected override void Cleanup()
        {
            base.Cleanup();

            _communicator.UnregisterCallback<ProtoSpotEvent>(OnProtoSpotEventReceived);
        }
    }
}
