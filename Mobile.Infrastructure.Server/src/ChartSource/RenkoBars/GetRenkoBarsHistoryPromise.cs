/*
 * Loads a run of renko bricks for one symbol from the server and completes with the finished
 * bricks plus a live quote. The constructor builds a protobuf request from the symbol id, brick
 * height, count and end time, and sends it at once. The response handler turns transport failures,
 * server error codes and a missing start point into results. Otherwise it feeds the returned bids
 * through a new aggregator seeded from the response's start price and time. The translator and
 * aggregator factory are kept only for use in that handler.
 */
using System;
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.ChartSource;
using Mobile.Domain.Chart.ChartSource;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;

namespace Mobile.Infrastructure.Server.ChartSource.RenkoBars
{
    public class GetRenkoBarsHistoryPromise : Promise<ChartSourceWithLiveDataPromiseResult<ChartQuote?>>
    {
        #region Fields

        /// <summary>
        /// Server error code that is reported as a data limitation rather than as a generic server
        /// error.
        /// </summary>
        private const string RequestFrequencyExceededErrorCode = "REQUEST_FREQUENCY_EXCEEDED";

        private readonly IProtoRenkoBidTranslator _protoRenkoBidTranslator;
        private readonly IRenkoBarAggregatorFactory _renkoBarAggregatorFactory;

        private readonly RenkoFramePeriod _renkoFramePeriod;
        private readonly ISymbol _symbolModel;

        #endregion

        #region Constructors

        [Obsolete("Use async await instead")]
        public GetRenkoBarsHistoryPromise(
            ISymbol symbolModel,
            RenkoFramePeriod renkoFramePeriod,
            DateTime endTime,
            int count,
            IServerCommunicator serverCommunicator,
            IProtoRenkoBidTranslator protoRenkoBidTranslator,
            IRenkoBarAggregatorFactory renkoBarAggregatorFactory,
            CancellationToken cancellationToken) : base(cancellationToken)
        {
            _symbolModel = symbolModel;
            _renkoFramePeriod = renkoFramePeriod;
            _protoRenkoBidTranslator = protoRenkoBidTranslator;
            _renkoBarAggregatorFactory = renkoBarAggregatorFactory;

            // The height is the frame period's raw value cast to uint, and the end time is sent as
            // milliseconds since 1970.
            var request = new ProtoGetRenkoReq
            {
                Count = (uint)count,
                Height = (uint)renkoFramePeriod.Value,
                SymbolId = (ulong)symbolModel.Id,
                ToTimestamp = (ulong)endTime.GetTotalMillisecondsFrom1970()
            };

            // The request goes out during construction, so the promise is already working once it
            // exists; each path of OnRequestCompleted raises completion exactly once.
            serverCommunicator.SendRequestAsPromise(request, cancellationToken).OnCompleted(OnRequestCompleted);
        }

        #endregion

        #region Non-Public Methods

        private void OnRequestCompleted(PromiseResultWithResponse response)
        {
            // A failed transport result and a response of any other message type both become an
            // Unknown failure.
            if (!response.Succeed || !(response.Response is ProtoGetRenkoRes protoResponse))
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.Unknown));
                return;
            }

            // When the response carries an error code, REQUEST_FREQUENCY_EXCEEDED maps to
            // DataLimitation and every other code maps to ServerError.
            if (protoResponse.ShouldSerializeErrorCode())
            {
                var chartSourceErrorType = protoResponse.ErrorCode == RequestFrequencyExceededErrorCode
                                               ? ChartSourceErrorType.DataLimitation
                                               : ChartSourceErrorType.ServerError;

                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(chartSourceErrorType));
                return;
            }

            // Without both a start price and a start timestamp there is no base for the first
            // brick, so the result is an empty success with no live quote rather than a failure.
            if (!protoResponse.ShouldSerializeStartPrice() || !protoResponse.ShouldSerializeStartTimestamp())
            {
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(TrendBarsSourceData.Empty, null));
                return;
            }

            var initialQuote = _protoRenkoBidTranslator.TranslateInitialQuote(protoResponse);

            // A new aggregator is created for each response, so no brick state carries over
            // between requests.
            var renkoBarAggregator = _renkoBarAggregatorFactory.Create(_symbolModel, _renkoFramePeriod, initialQuote);

            try
            {
                foreach (var renkoBid in protoResponse.Renkobid)
                {
                    renkoBarAggregator.Apply(_protoRenkoBidTranslator.Translate(renkoBid));
                }

                // Flush(false) returns only the completed bricks. The in-progress brick is
                // reported separately through GetLiveQuote, whose bid is the low edge of the
                // current brick range.
                var result = renkoBarAggregator.Flush(false);

                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateSuccess(result.Result, renkoBarAggregator.GetLiveQuote()));
            }
            catch (OverflowException)
            {
                // The aggregator throws OverflowException when one bid builds more bricks than its
                // per-quote limit; that case is reported as an Unknown failure instead of escaping
                // the callback.
                RaiseCompleted(ChartSourceWithLiveDataPromiseResult<ChartQuote?>.CreateFail(ChartSourceErrorType.Unknown));
            }
        }

        #endregion
    }
}
