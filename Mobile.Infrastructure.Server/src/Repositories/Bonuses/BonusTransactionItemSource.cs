/*
 * For each load, builds the pieces a bonus history download needs and hands them to
 * DownloadAndCacheBonusTransactionsPromise. These are a chunked requester for the bonus history
 * list, a file cache in the current account's folder, the translator, a background task executor
 * and the account's registration date. Readiness comes from the ready-to-load provider given to
 * the base wrapper. The account folder is derived from the login on every call, so switching
 * accounts switches caches.
 */
using System;
using System.IO;
using System.Threading;
using Core.Container;
using Core.Protobuf.Server.Common;
using Core.Tools.Tasks;
using Mobile.Connection.Chunks;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Promises;
using Mobile.Domain.Time;
using Mobile.Infrastructure.Server.Chunks;
using Mobile.Infrastructure.Server.Repositories.Caching;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.Server.Repositories.Bonuses
{
    /// <summary>
    /// Loads the current account's bonus history: the cached part from the account's cache folder,
    /// the rest from the server since the last cached entry (since registration without a cache).
    /// Ready when bonus history may be loaded.
    /// </summary>
    public sealed class BonusTransactionItemSource : ReadyStatusWrapper, IBonusTransactionItemSource
    {
        private readonly IFactory<IChunkyListRequestFactory<ProtoBonusHistoryListReq, DateTime>,
            IChunkyRequester<ProtoBonusDepositWithdraw, ProtoBonusHistoryListReq, ProtoBonusHistoryListRes, DateTime>> _chunkyRequesterFactory;
        private readonly IFileCacheServiceFactory<ProtoBonusDepositWithdraw> _fileCacheServiceFactory;
        private readonly IBonusTransactionFolderPathService _folderPathService;
        private readonly ITimeService _timeService;
        private readonly IBonusTransactionTranslator _translator;
        private readonly IFactory<IBackgroundTaskExecutor> _backgroundTaskExecutorFactory;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public BonusTransactionItemSource(IDomainObjectsReadyToLoadProvider<IBonusTransaction> readyToLoadProvider,
            IFactory<IChunkyListRequestFactory<ProtoBonusHistoryListReq, DateTime>,
                IChunkyRequester<ProtoBonusDepositWithdraw, ProtoBonusHistoryListReq, ProtoBonusHistoryListRes, DateTime>> chunkyRequesterFactory,
            IFileCacheServiceFactory<ProtoBonusDepositWithdraw> fileCacheServiceFactory, IBonusTransactionFolderPathService folderPathService,
            ITimeService timeService, IBonusTransactionTranslator translator, IFactory<IBackgroundTaskExecutor> backgroundTaskExecutorFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
            : base(readyToLoadProvider)
        {
            _chunkyRequesterFactory = chunkyRequesterFactory;
            _fileCacheServiceFactory = fileCacheServiceFactory;
            _folderPathService = folderPathService;
            _timeService = timeService;
            _translator = translator;
            _backgroundTaskExecutorFactory = backgroundTaskExecutorFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
        }

        /// <summary>
        /// Every call creates a new requester, cache service and executor, so concurrent loads
        /// share no state except the cache file on disk.
        /// </summary>
        public Promise<ValuePromiseResult<IBonusTransaction[]>> LoadAsync(CancellationToken cancellationToken)
        {
            // Account info is read once, when the load starts; the registration date serves as the
            // lower bound when the account has no cache yet.
            var accountInfo = _tradingAccountInfoRepository.TradingAccountInfo;
            return new DownloadAndCacheBonusTransactionsPromise(cancellationToken,
                _chunkyRequesterFactory.Create(new ChunkyListRequestFactory<ProtoBonusHistoryListReq, DateTime>()),
                _timeService,
                _fileCacheServiceFactory.Create(GetAccountFolder()),
                _translator,
                _backgroundTaskExecutorFactory.Create(),
                accountInfo.RegistrationDate);
        }

        /// <summary>
        /// Deletes the account folder and all its contents recursively, so the next load starts
        /// without a cache.
        /// </summary>
        public void ClearCacheForCurrentAccount()
        {
            var folder = GetAccountFolder();
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private string GetAccountFolder()
        {
            // Example: a bonus folder root R and login 1001 give R/1001, and FileCacheService then
            // keeps its data in R/1001/ProtoBonusDepositWithdraw.cache.
            var folder = Path.Combine(_folderPathService.GetBonusTransactionFolder(), _tradingAccountInfoRepository.TradingAccountInfo.Login.ToString());
            // CreateDirectory does nothing when the folder already exists, so callers always
            // receive an existing folder.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
