using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Symbols;
using Mobile.Domain.Connection;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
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


    }
}
