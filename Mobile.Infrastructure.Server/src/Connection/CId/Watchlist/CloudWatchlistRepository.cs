/*
 * Keeps an in-memory set of cloud watchlists for the current trading account's broker. The set is
 * loaded in bulk, then kept current by create, update and remove push events. A bulk load runs at
 * construction and on every readiness change of the cloud service or the account info. It requests
 * all lists and their order for the broker, waits for both, passes them to the order provider, and
 * replaces local items only when order or contents differ. The dictionary and the exposed
 * collection hold the same model objects, and Dispose detaches every subscription made in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;
using Mobile.Infrastructure.Server.Connection.CId.Translators;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(typeof(ICloudWatchlistRepository))]
    public class CloudWatchlistRepository : ReadyStatusProviderBase, ICloudWatchlistRepository, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CloudWatchlistRepository));

        private readonly ICIdCommunicator _cIdCommunicator;
        
        private readonly ICloudWatchlistService _cloudWatchlistService;
        
        /// <summary>
        /// Keyed by cloud key, so push events find their list directly; it holds the same model
        /// instances as _watchlists and is the map the order provider fills sort order into.
        /// </summary>
        private readonly IDictionary<string, DynamicWatchlistModel> _watchlistDictionary = new Dictionary<string, DynamicWatchlistModel>();

        private readonly ICloudWatchlistOrderProvider _orderProvider;
        
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        
        private readonly IWatchlistBinaryToDomainTranslator _watchlistBinaryToDomainTranslator;

        private readonly IRepositoryItemsCollection<IDynamicWatchlistModel> _watchlists;

        private readonly ICloudWatchlistsEqualer _watchlistsEqualer;

        public IRepositoryItems<IDynamicWatchlistModel> Watchlists => _watchlists;

        /// <summary>
        /// Raised after sort order is refilled, which happens when a list is added or removed and
        /// when the order provider reports a change.
        /// </summary>
        public event Action OrderChanged;

        /// <summary>
        /// Raised only for a list already held whose contents were replaced by a newer update
        /// event; membership is unchanged, so no re-sort happens.
        /// </summary>
        public event Action<IDynamicWatchlistModel> Updated;

        public CloudWatchlistRepository(
            ICIdCommunicator cIdCommunicator,
            ICloudWatchlistService cloudWatchlistService,
            IWatchlistBinaryToDomainTranslator watchlistBinaryToDomainTranslator,
            ICloudWatchlistOrderProvider orderProvider,
            ICloudWatchlistsEqualer watchlistsEqualer,
            IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _cIdCommunicator = cIdCommunicator;
            _cloudWatchlistService = cloudWatchlistService;
            _watchlistBinaryToDomainTranslator = watchlistBinaryToDomainTranslator;
            _orderProvider = orderProvider;
            _watchlistsEqualer = watchlistsEqualer;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            _watchlists = repositoryItemsCollectionFactory.Create<IDynamicWatchlistModel>();


            // Callbacks are registered before the first load, so push events may arrive while the
            // bulk load is still pending.
            _cIdCommunicator.RegisterCallback<ProtoHubCloudCreateEvent>(OnCreateEventRaised);
            _cIdCommunicator.RegisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
            _cIdCommunicator.RegisterCallback<ProtoHubCloudRemoveEvent>(OnRemoveEventRaised);

            _orderProvider.Updated += OnWatchlistOrderUpdated;

            // The first attempt may return at once if a dependency is not ready yet; the
            // IsReadyChanged handlers subscribed below start the load again later.
            UpdateWatchlists();

            _cloudWatchlistService.IsReadyChanged += UpdateWatchlists;
            _tradingAccountInfoRepository.IsReadyChanged += UpdateWatchlists;
        }
        
        private void OnWatchlistOrderUpdated()
        {
            ArrangeWatchLists();
        }

        private void OnRemoveEventRaised(ProtoHubCloudRemoveEvent removeEvent, string cmdId)
        {
            // Cloud objects of any other type arrive on the same channel and are ignored here.
            if (removeEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                RemoveWatchList(removeEvent);
            }
        }

        private void RemoveWatchList(ProtoHubCloudRemoveEvent removeEvent)
        {
            if (!_watchlistDictionary.ContainsKey(removeEvent.Key))
            {
                return;
            }

            var watchlist = _watchlistDictionary[removeEvent.Key];

            // A removal applies only if its LastVersion is at least the held version: with version
            // 5 held, LastVersion 4 is ignored, while 5 or 6 removes the list.
            if (removeEvent.LastVersion < watchlist.Version)
            {
                return;
            }

            // Both stores are changed together so the dictionary and the exposed collection stay
            // in step.
            _watchlistDictionary.Remove(removeEvent.Key);
            _watchlists.Remove(watchlist);

            _logger.Info($"CTXM-12963 Watchlist {watchlist.Name} with key {removeEvent.Key} was removed from cloud");

            ArrangeWatchLists();
        }

        private void OnUpdateEventRaised(ProtoHubCloudUpdateEvent updateEvent, string cmdId)
        {
            if (updateEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                UpdateWatchList(updateEvent);
            }
        }

        private void CreateWatchList(ProtoHubCloudCreateEvent createEvent)
        {
            var cIdCloudWatchlist = _watchlistBinaryToDomainTranslator.ToDomain(
                createEvent.Key,
                createEvent.Version,
                createEvent.Data);

            // A null result means the payload could not be turned into a watchlist, so the event
            // is dropped.
            if (cIdCloudWatchlist == null)
            {
                return;
            }

            // Lists for any broker other than the current account's are not held.
            if (!Equals(cIdCloudWatchlist.BrokerName, _tradingAccountInfoRepository.TradingAccountInfo.BrokerName))
            {
                return;
            }

            DynamicWatchlistModel dynamicWatchlistModel = CreateWatchListModel(cIdCloudWatchlist);

            // A list with this key that is already held is kept as it is.
            if (_watchlistDictionary.ContainsKey(cIdCloudWatchlist.Key))
            {
                return;
            }

            _watchlistDictionary.Add(cIdCloudWatchlist.Key, dynamicWatchlistModel);
            _watchlists.Add(dynamicWatchlistModel);

            _logger.Info($"CTXM-12963 Watchlist {dynamicWatchlistModel.Name} with key {cIdCloudWatchlist.Key} was created in cloud");

            ArrangeWatchLists();
        }

        private void UpdateWatchList(ProtoHubCloudUpdateEvent updateEvent)
        {
            if (!_watchlistDictionary.TryGetValue(updateEvent.Key, out var dynamicWatchlistModel))
            {
                return;
            }

            // Only strictly newer versions are applied: with version 5 held, an event with version
            // 5 is ignored and version 6 is applied.
            if (updateEvent.Version <= dynamicWatchlistModel.Version)
            {
                return;
            }

            var cIdCloudWatchlist = _watchlistBinaryToDomainTranslator.ToDomain(
                updateEvent.Key,
                updateEvent.Version,
                updateEvent.Data);

            if (cIdCloudWatchlist == null || !Equals(cIdCloudWatchlist.BrokerName, _tradingAccountInfoRepository.TradingAccountInfo.BrokerName))
            {
                return;
            }

            // The model is changed in place, so the instance already in _watchlists and the
            // dictionary shows the new data without being re-added.
            UpdateWatchList(dynamicWatchlistModel, cIdCloudWatchlist);

            _logger.Info($"CTXM-12963 Watchlist {dynamicWatchlistModel.Name} with key {cIdCloudWatchlist.Key} was updated in cloud");

            Updated?.Invoke(dynamicWatchlistModel);
        }

        private static void UpdateWatchList(DynamicWatchlistModel dynamicWatchlistModel, CIdCloudWatchlist cIdCloudWatchlist)
        {
            dynamicWatchlistModel.Name = cIdCloudWatchlist.Name;
            // A null symbol list becomes an empty array, so Symbols is never null after an update.
            dynamicWatchlistModel.Symbols = cIdCloudWatchlist.Symbols?.Select(item => item.SymbolName).ToArray() ?? Array.Empty<string>();
            dynamicWatchlistModel.Version = cIdCloudWatchlist.Version;

            _logger.Info($"CTXM-12963 Watchlist {dynamicWatchlistModel.Name} has the following symbols: {string.Join(", ", dynamicWatchlistModel.Symbols)} and version {dynamicWatchlistModel.Version}");        
        }

        private void OnCreateEventRaised(ProtoHubCloudCreateEvent createEvent, string cmdId)
        {
            if (createEvent.Type == ProtoHubCloudObjectType.Watchlist)
            {
                CreateWatchList(createEvent);
            }
        }

        void UpdateWatchlists()
        {
            // Not ready until this load has put the lists in.
            IsReady = false;

            // Without a broker name there is nothing to filter the cloud request by.
            if (!_cloudWatchlistService.IsReady || !_tradingAccountInfoRepository.IsReady || _tradingAccountInfoRepository.TradingAccountInfo.BrokerName == null)
            {
                return;
            }

            var getWatchListsPromise = _cloudWatchlistService.GetAllWatchLists(_tradingAccountInfoRepository.TradingAccountInfo.BrokerName);

            var getWatchListsOrderPromise = _cloudWatchlistService.GetAllWatchListsOrder(_tradingAccountInfoRepository.TradingAccountInfo.BrokerName);

            // Both requests are combined so the order and the lists are handled together once both
            // have succeeded; on failure nothing runs and IsReady stays false.
            var multiPromise = MultiPromise.CreateFrom(new IPromise<ServerResult>[] { getWatchListsPromise, getWatchListsOrderPromise });

            // The broker name is read again when the results arrive, not taken from the moment of
            // the request.
            multiPromise.OnSuccess(result => OnWatchListsCompletelyReceived(result, _tradingAccountInfoRepository.TradingAccountInfo.BrokerName));
        }

        private void OnWatchListsCompletelyReceived(MultiPromiseResult<ServerResult> multiPromise, string brokerName)
        {
            // The two results are told apart only by their generic result type.
            var watchlistOrderResult = GetMultiPromiseResult<IList<CIdCloudWatchlistOrder>>(multiPromise);

            var watchlistResult = GetMultiPromiseResult<IList<CIdCloudWatchlist>>(multiPromise);

            // The comparison, the rebuild and IsReady = true run only after the order provider has
            // finished its setup with the fresh data.
            _orderProvider.Setup(watchlistOrderResult.Result, watchlistResult.Result, brokerName)
                          .OnCompleted(result =>
                           {
                               _logger.Info($"CTXM-12963 Watchlists updated for broker {brokerName}: {string.Join(", ", watchlistResult.Result.Select(item => item.Name))}");

                               CreateWatchlistItemsIfDifferent(watchlistOrderResult, watchlistResult);
                               IsReady = true;
                           });
        }

        private void CreateWatchlistItemsIfDifferent(ServerResult<IList<CIdCloudWatchlistOrder>> watchlistOrderResult, ServerResult<IList<CIdCloudWatchlist>> watchlistResult)
        {
            // The rebuild is skipped when the provider's order matches the first received order
            // and the held lists match the received ones by key, version and symbols; IsReady is
            // still set afterwards.
            if (_orderProvider.AreEqualTo(watchlistOrderResult.Result?.FirstOrDefault()) &&
                _watchlistsEqualer.AreEqualTo(_watchlists, watchlistResult.Result))
            {
                return;
            }

            // The dictionary is rebuilt and its sort order filled before the models are published
            // to _watchlists, so the collection gets models whose order is already set;
            // OrderChanged fires before the collection is replaced.
            ClearAndFillWatchListDictionary(watchlistResult);
            ArrangeWatchLists();
            ClearAndFillWatchListRepositoryItems();
        }

        private void ClearAndFillWatchListRepositoryItems()
        {
            // The collection is emptied and refilled in full, so it ends with exactly the
            // dictionary's models.
            _watchlists.Clear();
            _watchlists.AddRange(_watchlistDictionary.Values.ToArray());
        }

        private void ClearAndFillWatchListDictionary(ServerResult<IList<CIdCloudWatchlist>> watchlistResult)
        {
            _watchlistDictionary.Clear();

            foreach (CIdCloudWatchlist watchlistModel in watchlistResult.Result.NotNull())
            {
                // Dictionary.Add throws if the received lists contain the same key twice.
                _watchlistDictionary.Add(watchlistModel.Key, CreateWatchListModel(watchlistModel));
            }
        }

        /// <summary>
        /// Single requires exactly one result of type ServerResult&lt;T&gt;; it throws if there is
        /// none or more than one.
        /// </summary>
        private static ServerResult<T> GetMultiPromiseResult<T>(MultiPromiseResult<ServerResult> serverAsyncResult) where T : class
            => serverAsyncResult.Results.Single(result => result is ServerResult<T>) as ServerResult<T>;

        private void ArrangeWatchLists()
        {
            // The order provider writes sort order into the models held in the dictionary.
            _orderProvider.FillWatchListsSortOrder(_watchlistDictionary);

            OrderChanged.Raise();
        }

        private static DynamicWatchlistModel CreateWatchListModel(CIdCloudWatchlist watchlist)
            => new DynamicWatchlistModel(
                watchlist.Key,
                watchlist.Id,
                watchlist.Version,
                watchlist.Name,
                watchlist.BrokerName,
                watchlist.Symbols?.Select(item => item.SymbolName).ToArray() ?? Array.Empty<string>());

        /// <summary>
        /// Reverses every subscription and callback from the constructor, so no event reaches this
        /// instance afterwards.
        /// </summary>
        public void Dispose()
        {
            _orderProvider.Updated -= OnWatchlistOrderUpdated;

            _cloudWatchlistService.IsReadyChanged -= UpdateWatchlists;
            _tradingAccountInfoRepository.IsReadyChanged -= UpdateWatchlists;

            _cIdCommunicator.UnregisterCallback<ProtoHubCloudCreateEvent>(OnCreateEventRaised);
            _cIdCommunicator.UnregisterCallback<ProtoHubCloudUpdateEvent>(OnUpdateEventRaised);
            _cIdCommunicator.UnregisterCallback<ProtoHubCloudRemoveEvent>(OnRemoveEventRaised);
        }
    }
}
