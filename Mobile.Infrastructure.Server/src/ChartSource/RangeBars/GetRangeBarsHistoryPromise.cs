/*
 * Sends one range-bar history request for a symbol and completes with the translated bars or with
 * an error kind. Begin builds the protobuf request from the symbol id, range, end time and count.
 * OnRequestCompleted handles the server reply: it maps failures to error kinds, sorts the bars and
 * translates them with the symbol's digits. It then optionally splits off the newest bar and
 * freezes the data before completing.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Connection.Translators;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.RangeBars
{
    /// <summary>
    /// Requests range bars of a symbol up to an end time. When asked, the newest bar is handed
    /// back as the live bar instead of as loaded data, since it may still grow.
    /// </summary>
    public sealed class GetRangeBarsHistoryPromise : ExecutablePromiseBase<ChartSourceWithLiveDataPromiseResult<TrendBar>>
    {
        private const string RequestFrequencyExceededErrorCode = "REQUEST_FREQUENCY_EXCEEDED";
        private readonly ISymbol _symbolModel;
        private readonly RangeFramePeriod _rangeFramePeriod;
        private readonly DateTime _endTime;
        private readonly int _count;
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IProtoRangeBarTranslator _protoRangeBarTranslator;
        private readonly CancellationToken _cancellationToken;
        private readonly bool _alwaysTakeLastBarAsLive;

        public GetRangeBarsHistoryPromise(ISymbol symbolModel, RangeFramePeriod rangeFramePeriod, DateTime endTime, int count,
            IServerCommunicator serverCommunicator, IProtoRangeBarTranslator protoRangeBarTranslator,
            CancellationToken cancellationToken, bool alwaysTakeLastBarAsLive) : base(cancellationToken)
        {
            _symbolModel = symbolModel;
            _rangeFramePeriod = rangeFramePeriod;
            _endTime = endTime;
            _count = count;
            _serverCommunicator = serverCommunicator;
            _protoRangeBarTranslator = protoRangeBarTranslator;
            _cancellationToken = cancellationToken;
            _alwaysTakeLastBarAsLive = alwaysTakeLastBarAsLive;
        }

        public override IPromise<ChartSourceWithLiveDataPromiseResult<TrendBar>> Begin()
        {
            // The range and count go out as unsigned values, and the end time as milliseconds
            // since 1970.
            var request = new ProtoGetRangebarsReq
            {
                SymbolId = _symbolModel.Id,
                Range = (uint)_rangeFramePeriod.Value,
                ToTimestamp = _endTime.GetTotalMillisecondsFrom1970(),
                Count = (uint)_count
            };
            _serverCommunicator.SendRequestAsPromise(request, _cancellationToken).OnCompleted(OnRequestCompleted);
            return this;
        }

        private void OnRequestCompleted(PromiseResultWithResponse response)
        {
            // A promise cancelled or completed meanwhile ignores the late reply.
            if (IsCompleted)
                return;

            // Both a failed transport result and a reply of any other message type become Unknown.
            if (!response.Succeed || !(response.Response is ProtoGetRangebarsRes protoResponse))
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(ChartSourceErrorType.Unknown));
                return;
            }

            // An error code on the reply wins over any bars in it. The frequency refusal becomes
            // DataLimitation, which the retrying wrapper treats as a cue to ask again; every other
            // code becomes ServerError.
            if (protoResponse.ShouldSerializeErrorCode())
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateFail(
                    protoResponse.ErrorCode == RequestFrequencyExceededErrorCode
                        ? ChartSourceErrorType.DataLimitation
                        : ChartSourceErrorType.ServerError));
                return;
            }

            var digits = _symbolModel.DigitsInfo.Digits;
            // Bars are ordered by open time, oldest first, so the last element is the newest bar
            // whatever order the server sent them in.
            var bars = protoResponse.Rangebar
                .OrderBy(bar => bar.OpenTime)
                .Select(bar => _protoRangeBarTranslator.Translate(bar, digits))
                .ToList();

            TrendBar liveBar = null;
            // Example: 1000 bars returned give 999 loaded bars plus the live one; an empty reply
            // leaves the live bar null.
            if (_alwaysTakeLastBarAsLive && bars.Count > 0)
            {
                liveBar = bars[bars.Count - 1];
                bars.RemoveAt(bars.Count - 1);
            }

            var data = new TrendBarsSourceData(bars);
            data.Freeze();
            RaiseCompleted(ChartSourceWithLiveDataPromiseResult<TrendBar>.CreateSuccess(data, liveBar));
        }
    }
}
