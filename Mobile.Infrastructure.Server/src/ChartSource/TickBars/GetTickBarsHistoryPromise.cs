/*
 * Loads one page of tick bar history for a symbol. The constructor builds a request for a number
 * of bars ending at a given time and hands the reply handler to the returned promise. The handler
 * reports a failed call, or a reply of any other type, as an Unknown failure. Otherwise it
 * translates the bars with the symbol's digits and completes with frozen data. The fields are set
 * before the request is sent because the request is built from them.
 */
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Symbols;
using Mobile.Domain.Connection;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Promises;
using Core.Protobuf.Common;
using Core.Protobuf.Server.Common;
using Mobile.Connection.Translators;
using Mobile.Infrastructure.Server.Extensions;
using System;
using System.Threading;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.TickCharts;
using TickBarPeriodExtensions = Mobile.Infrastructure.Server.Extensions.TickBarPeriodExtensions;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
    public partial class GetTickBarsHistoryPromise : Promise<ChartSourcePromiseResult>
    {
        /// <summary>
        /// Only the request built in the constructor reads this. The reply handler does not use it.
        /// </summary>
        private readonly ProtoTickbarPeriod _protoPeriod;
        private readonly IProtoTickBarTranslator _protoTickBarTranslator;
        private readonly ISymbol _symbolModel;

        /// <summary>
        /// The request is sent from the constructor, and the reply is handled in OnHistoryReceived.
        /// </summary>
        [Obsolete("Use async await instead")]
        public GetTickBarsHistoryPromise(
            ISymbol symbolModel,
            TickFramePeriod tickFramePeriod,
            DateTime endTime,
            int count,
            IServerCommunicator serverCommunicator,
            IProtoTickBarTranslator protoTickBarTranslator, CancellationToken cancellationToken) : base(cancellationToken)
        {
            _symbolModel = symbolModel;
            _protoPeriod = TickBarPeriodExtensions.ToProto(tickFramePeriod.Value);
            _protoTickBarTranslator = protoTickBarTranslator;

            // ToTimestamp is endTime in milliseconds since 1970. Count should not be negative,
            // since the cast to uint does not keep the sign.
            serverCommunicator.SendRequestAsPromise(
                new ProtoGetTickbarsReq
                    {
                        SymbolId = _symbolModel.Id,
                        Period = _protoPeriod,
                        ToTimestamp = endTime.GetTotalMillisecondsFrom1970(),
                        Count = (uint)count
                    }, cancellationToken)
                .OnCompleted(OnHistoryReceived);
        }

        private void OnHistoryReceived(PromiseResultWithResponse response)
        {
            // A call that succeeded but carries some response other than a tick bar reply also
            // ends up here.
            if (!response.Succeed || !(response.Response is ProtoGetTickbarsRes protoResponse))
            {
                RaiseCompleted(ChartSourcePromiseResult.CreateFailed(ChartSourceErrorType.Unknown));
                return;
            }

            var digits = _symbolModel.DigitsInfo.Digits;
            // The capacity is the number of bars in the reply, so an empty reply still completes
            // as success, with empty data.
            var data = new TrendBarsSourceData(protoResponse.Tickbar.Count);

            // The data holds the oldest bar first, whatever order the server sends.
            foreach (var protoTickbar in System.Linq.Enumerable.OrderBy(protoResponse.Tickbar, bar => bar.CreateTimestamp))
            {
                data.Add(_protoTickBarTranslator.Translate(protoTickbar, digits, 1, DateTime.UnixEpoch));
            }

            // The data is frozen before completion, so listeners are handed data that is already
            // frozen.
            data.Freeze();
            RaiseCompleted(ChartSourcePromiseResult.CreateSuccess(data));
        }
    }
}
