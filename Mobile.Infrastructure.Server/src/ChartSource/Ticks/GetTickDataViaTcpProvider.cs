/*
 * Loads the ticks of one symbol and quote type from the server in chunks over a time range, turns
 * them into domain ticks sorted by time, and reports through the Loaded or LoadingError event.
 * Each GetTickData call cancels the previous load's token and creates a new one, so only the
 * latest request runs. StopLoading only cancels. The chunky requester fetches the range, the
 * translation and sort run on the thread pool through the background executor, and then the
 * success or failure callback raises the matching event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Connection.Chunks;
using Mobile.Domain.Chart;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.TickData;
using Mobile.Infrastructure.Server.Chunks;
using Mobile.Infrastructure.Server.Ticks;
using ITickData = Mobile.Domain.TickData.ITickData;
using ProtoTickData = Core.Protobuf.Server.Common.ProtoTickData;
using ProtoGetTickDataReq = Core.Protobuf.Server.Common.ProtoGetTickDataReq;
using ProtoGetTickDataRes = Core.Protobuf.Server.Common.ProtoGetTickDataRes;

namespace Mobile.Infrastructure.Server.ChartSource.Ticks
{
    [Export(InstanceKind.MultiInstance, typeof(IGetTickDataViaTcpProvider))]
    public class GetTickDataViaTcpProvider : IGetTickDataViaTcpProvider
    {
        private readonly IBackgroundPromiseExecutor _backgroundPromiseExecutor;
        private readonly ICancellationTokenSourceFactory _cancellationTokenSourceFactory;
        private readonly IFactory<IChunkyListRequestFactory<ProtoGetTickDataReq, DateTime>, IChunkyRequester<ProtoTickData, ProtoGetTickDataReq, ProtoGetTickDataRes, DateTime>> _chunkyRequesterFactory;
        private readonly ITickDataTranslator _translator;
        /// <summary>
        /// Token source of the current load. It is null until the first load and is cancelled and
        /// disposed by the next load or by StopLoading.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        public GetTickDataViaTcpProvider(ITickDataTranslator translator,
                                         IFactory<IChunkyListRequestFactory<ProtoGetTickDataReq, DateTime>, IChunkyRequester<ProtoTickData, ProtoGetTickDataReq, ProtoGetTickDataRes, DateTime>> chunkyRequesterFactory,
                                         IBackgroundPromiseExecutor backgroundPromiseExecutor,
                                         ICancellationTokenSourceFactory cancellationTokenSourceFactory)
        {
            _translator = translator;
            _chunkyRequesterFactory = chunkyRequesterFactory;
            _backgroundPromiseExecutor = backgroundPromiseExecutor;
            _cancellationTokenSourceFactory = cancellationTokenSourceFactory;
        }

        public event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;
        public event Action<IGetTickDataViaTcpProvider> LoadingError;

        /// <summary>
        /// Covers one whole calendar day: any time of day becomes that day's midnight up to the
        /// next midnight.
        /// </summary>
        public void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType)
        {
            GetTickData(dateTime.Date, dateTime.Date.AddDays(1), symbol, quoteType);
        }

        public void StopLoading()
        {
            CancelPreviousCancellationToken();
        }

        public void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType)
        {
            CancelPreviousCancellationTokenAndReplaceWithNewOne();


            var chunkyRequester = _chunkyRequesterFactory.Create(
                new ProtoGetTickDataRequestFactory(symbol, quoteType));

            // If the chunk request fails, the second lambda builds a background result with false
            // and an empty array, which is handed to the failure handler and ends in LoadingError.
            chunkyRequester.RequestItemsAsync(_cancellationTokenSource.Token, startDateTime, endDateTime)
                           .ContinueWith(result => _backgroundPromiseExecutor.ExecuteInThreadPool(
                                             () => TranslateAndOrderPromiseResult(result.Value)),
                                         result => new BackgroundPromiseResult<ITickData[]>(
                                             false, new ITickData[0]))
                           .OnSuccess(OnChunkyRequesterItemsLoaded)
                           .OnFailure(OnChunkyRequesterItemsLoadFailed);
        }

        private void OnChunkyRequesterItemsLoadFailed(
            BackgroundPromiseResult<ITickData[]> result)
        {
            LoadingError.Raise(this);
        }

        private void OnChunkyRequesterItemsLoaded(BackgroundPromiseResult<ITickData[]> result)
        {
            Loaded.Raise(this, result.InnerResult);
        }

        private ITickData[] TranslateAndOrderPromiseResult(
            IEnumerable<ProtoTickData> protoTickDatas)
        {
            // Each proto item is wrapped with its timestamp and tick and translated. The sort
            // below orders by domain time, so the order of chunks and items does not matter.
            var query = from protoObject in protoTickDatas
                                select _translator.ToDomain(new TickDataInServerFormat(protoObject.Timestamp, protoObject.Tick));

            return query
                .OrderBy(data => data.DateTime)
                .ToArray();
        }

        /// <summary>
        /// Cancels the running load before putting in a fresh source for the new one.
        /// </summary>
        private void CancelPreviousCancellationTokenAndReplaceWithNewOne()
        {
            CancelPreviousCancellationToken();
            _cancellationTokenSource = _cancellationTokenSourceFactory.Create();
        }

        private void CancelPreviousCancellationToken()
        {
            // The null check covers the case where no load has started yet.
            _cancellationTokenSource?.CancelAndDispose();
        }
    }
}
