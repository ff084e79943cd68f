/*
 * Produces the full list of bonus transactions by combining a file cache with a server request.
 * The cache is read first, then records are requested from just before the newest cached one up to
 * the time service's future time. The received records are merged with the cache by ID on the
 * background executor. The merge is saved when its size changed, and the promise completes with
 * the translated records. A time service that is not ready, or a failed request, completes the
 * promise with a failure, and each step returns early once the promise is completed or cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Implementation.Tasks;
using Core.Tools.Tasks;
using Mobile.Connection;
using Mobile.Connection.Chunks;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Server.Repositories.Caching;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    public sealed class DownloadAndCacheBonusTransactionsPromise : Promise<ValuePromiseResult<IBonusTransaction[]>>
    {
        private readonly IBackgroundTaskExecutor _backgroundTaskExecutor;
        private readonly CancellationToken _cancellationToken;
        private readonly IChunkyRequesterBase<ProtoBonusDepositWithdraw, ProtoBonusHistoryListReq, ProtoBonusHistoryListRes, DateTime> _chunkRequester;
        private readonly DateTime _defaultStartRequestTime;
        private readonly IFileCacheService<ProtoBonusDepositWithdraw> _fileCacheService;
        private readonly ITimeService _timeService;
        private readonly IBonusTransactionTranslator _translator;

        public DownloadAndCacheBonusTransactionsPromise(
            CancellationToken cancellationToken,
            IChunkyRequesterBase<ProtoBonusDepositWithdraw, ProtoBonusHistoryListReq, ProtoBonusHistoryListRes, DateTime> chunkRequester,
            ITimeService timeService,
            IFileCacheService<ProtoBonusDepositWithdraw> fileCacheService,
            IBonusTransactionTranslator translator,
            IBackgroundTaskExecutor backgroundTaskExecutor,
            DateTime defaultStartRequestTime)
          : base(cancellationToken)
        {
            _cancellationToken = cancellationToken;
            _chunkRequester = chunkRequester;
            _timeService = timeService;
            _fileCacheService = fileCacheService;
            _translator = translator;
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _defaultStartRequestTime = defaultStartRequestTime;
            // Work starts in the constructor, so creating the promise begins the cache read.
            Load();
        }

        private async void Load()
        {
            var items = await _fileCacheService.LoadAsync(_cancellationToken).HandleCancellation();
            // A null cache result ends the flow here without raising success or failure.
            if (items == null)
            {
                return;
            }

            OnItemsLoadedFromCache(items);
        }

        private void OnItemsLoadedFromCache(ProtoBonusDepositWithdraw[] cachedObjects)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            // The request's end time comes from the time service, so the promise fails instead of
            // requesting.
            if (!_timeService.IsReady)
            {
                RaiseFailed();
                return;
            }

            var startTime = GetLastCachedObjectCreationStampOrDefaultStartDataTime(cachedObjects);
            var endTime = GetEndRequestDateTime();

            _chunkRequester.RequestItemsAsync(_cancellationToken, startTime, endTime).
                OnSuccess(result => { OnItemsReceivedFromServer(result.Value, cachedObjects); }).OnFailure(result => { RaiseFailed(); });
        }

        private DateTime GetLastCachedObjectCreationStampOrDefaultStartDataTime(IEnumerable<ProtoBonusDepositWithdraw> cachedObjects)
        {
            var lastObject = cachedObjects.LastOrDefault();
            // The last cached record is taken as the newest. Starting one second before its stamp
            // re-requests records sharing that second, and the merge by ID collapses the
            // duplicates. An empty cache starts at the default time.
            return lastObject == null ? _defaultStartRequestTime : lastObject.GetCreationStamp().AddSeconds(-1);
        }

        private DateTime GetEndRequestDateTime()
        {
            return _timeService.Future.NotNull();
        }

        private void OnItemsReceivedFromServer(IEnumerable<ProtoBonusDepositWithdraw> receivedObjectsFromServer, ProtoBonusDepositWithdraw[] cachedObjects)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            // The cache length is captured now so the later save can tell whether the merge added
            // records.
            var cacheLength = cachedObjects.Length;
            // Merging runs on the background executor with ProcessMergedObjects as its
            // continuation and RethrowException as the error handler.
            _backgroundTaskExecutor.ScheduleTaskWithContinuation(
                () => MergeReceivedObjects(receivedObjectsFromServer, cachedObjects),
                protoObjects => ProcessMergedObjects(protoObjects, cacheLength),
                BackgroundTaskExecutor.RethrowException);
        }

        private static ProtoBonusDepositWithdraw[] MergeReceivedObjects(IEnumerable<ProtoBonusDepositWithdraw> receivedObjectsFromServer,
            ProtoBonusDepositWithdraw[] cachedObjects)
        {
            var dictionary = new Dictionary<long, ProtoBonusDepositWithdraw>();

            foreach (var protoObject in cachedObjects.Concat(receivedObjectsFromServer))
            {
                // Cached records go in first and server records second, so for a shared ID the
                // server's copy wins. Cached IDs 1 and 2 with server IDs 2 and 3 give three
                // records, holding the server's 2.
                dictionary[protoObject.GetId()] = protoObject;
            }

            return dictionary.Values.ToArray();
        }

        private void ProcessMergedObjects(ProtoBonusDepositWithdraw[] mergedObjects, int cacheLength)
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            SaveMergedObjectsToCacheIfAnyChanges(mergedObjects, cacheLength);

            // Select is lazy, so the translation happens when RaiseSucceeded calls ToArray.
            var result = mergedObjects.Select(_translator.ToDomain);
            RaiseSucceeded(result);
        }

        private void SaveMergedObjectsToCacheIfAnyChanges(ProtoBonusDepositWithdraw[] mergedObjects, int cacheLength)
        {
            // Change is judged by count alone: two cached records merged with one new ID give
            // three and trigger a save.
            if (mergedObjects.Length != cacheLength)
            {
                // The save is not awaited, so the promise completes without waiting for the write.
                _fileCacheService.SaveAsync(mergedObjects, _cancellationToken).HandleCancellation();
            }
        }

        private void RaiseSucceeded(IEnumerable<IBonusTransaction> result)
        {
            // Together with the same guard in RaiseFailed, this makes the promise complete at most
            // once, whichever path gets there first.
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            // The background executor is cancelled before the result is raised, on success, on
            // failure and on cancellation alike.
            CancelServicesAndDisposeCancellationRegistration();
            RaiseCompleted(new ValuePromiseResult<IBonusTransaction[]>(true, result.ToArray()));
        }

        private void RaiseFailed()
        {
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            CancelServicesAndDisposeCancellationRegistration();
            RaiseCompleted(ValuePromiseResult.Fail<IBonusTransaction[]>());
        }

        protected override void OnCancelled()
        {
            CancelServicesAndDisposeCancellationRegistration();
            base.OnCancelled();
        }

        private void CancelServicesAndDisposeCancellationRegistration()
        {
            _backgroundTaskExecutor.Cancel();
        }
    }
}
