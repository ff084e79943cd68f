/*
 * Serves expected buy and sell margins for a symbol and a size, measured as volume or as stake,
 * through promises cached per symbol and per size. A new size goes into both the cache and a
 * pending map and arms a deferred event. When that event fires on the main thread, the pending
 * sizes are sent per symbol, with stakes and volumes in separate calculation calls, and the
 * response completes the matching promises. The whole cache is dropped when the ready state turns
 * false, the trader account changes or the leverage changes. One symbol's entries are dropped when
 * a deal on it is filled or the server reports the symbol changed. ExpectedMarginsChanged is
 * raised after these removals only when something was actually removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Trade;
using Mobile.Domain.User;

namespace Mobile.Infrastructure.Margin;

[Export(InstanceKind.Singleton, typeof(IExpectedMarginRepository))]
public class ExpectedMarginRepository : ReadyStatusWrapper, IExpectedMarginRepository
{
    #region Fields

    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ExpectedMarginRepository));
    private readonly IServerCommunicator _communicator;
    private readonly ICurrentTraderAccountProvider _currentTraderAccountProvider;
    private readonly IDeferredEvent _deferredEvent;
    private readonly IExpectedMarginCalculationService _expectedMarginCalculationService;
    /// <summary>
    /// Every size requested per symbol, with its promise whether pending, completed or failed;
    /// repeated requests are answered from here until the entry is removed.
    /// </summary>
    private readonly Dictionary<long, RequestMaps> _symbolExpectedMarginsMap = new ();
    /// <summary>
    /// Holds only the sizes not yet sent and shares ResponsePerSize objects with the cache; this
    /// instance is the lock object taken by GetExpectedMarginAsync and OnDeferredEventRaised.
    /// </summary>
    private readonly Dictionary<long, RequestMaps> _symbolSizesReadyForRequestMap = new ();
    private readonly ISymbolRepository _symbolRepository;
    private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

    #endregion

    #region Ctor

    public ExpectedMarginRepository(IServerCommunicator communicator,
                                    ICurrentTraderAccountProvider currentTraderAccountProvider,
                                    ITradingAccountInfoRepository tradingAccountInfoRepository,
                                    IDeferredEventsFactory deferredEventsFactory,
                                    IExpectedMarginCalculationService expectedMarginCalculationService,
                                    ISymbolRepository symbolRepository)
        : base(communicator, symbolRepository, tradingAccountInfoRepository)
    {
        _expectedMarginCalculationService = expectedMarginCalculationService;
        // Sizes requested within this half-second window go out together in one batch, on the
        // main thread, where the caches, the ready state and the communicator are used.
        _deferredEvent = deferredEventsFactory.Create(0.5.Seconds(), ThreadKind.Main);

        _deferredEvent.Raised += OnDeferredEventRaised;

        _communicator = communicator;
        _currentTraderAccountProvider = currentTraderAccountProvider;
        _symbolRepository = symbolRepository;
        _tradingAccountInfoRepository = tradingAccountInfoRepository;

        _currentTraderAccountProvider.CurrentTraderAccountChanged += OnTraderAccountChanged;

        _tradingAccountInfoRepository.TradingAccountInfo.LeverageChanged += OnTradingAccountInfoLeverageChanged;

        // Server pushes for symbol changes and executions remove per-symbol entries; both
        // callbacks are unregistered in Dispose.
        _communicator.RegisterCallback<ProtoSymbolHasChangesEvent>(OnSymbolHasChangedEvent);
        _communicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);
    }

    #endregion

    #region IExpectedMarginRepository Members

    public IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(ISymbol symbol, Size size)
    {
        // Volumes at or above the proto money ceiling get an already failed promise and never
        // reach the cache or the server.
        if (size.Volume >= ProtoMoneyToLongExtensions.MaxProtoMoney)
            return Promise.WithResult<GetExpectedMarginResult>(GetExpectedMarginResult.CreateFailure());

        return GetExpectedMarginAsync(size, symbol.Id);
    }

    public event Action ExpectedMarginsChanged;

    #endregion

    #region Class RequestMaps

    /// <summary>
    /// Keeps volume keys and stake keys apart per symbol, since the same number means a different
    /// size in each; both dictionaries are created lazily on first access.
    /// </summary>
    private class RequestMaps
    {
        #region Properties

        private Dictionary<decimal, ResponsePerSize> _byStake;
        private Dictionary<decimal, ResponsePerSize> _byVolume;

        public Dictionary<decimal, ResponsePerSize> ByVolume
        {
            get { return _byVolume ?? (_byVolume = new Dictionary<decimal, ResponsePerSize>()); }
        }

        public Dictionary<decimal, ResponsePerSize> ByStake
        {
            get { return _byStake ?? (_byStake = new Dictionary<decimal, ResponsePerSize>()); }
        }

        #endregion
    }

    #endregion

    #region Class ResponsePerSize

    /// <summary>
    /// Keeps the requested Size next to its promise, so its Kind and LotSize can shape the result
    /// when the response arrives.
    /// </summary>
    private class ResponsePerSize
    {
        #region Fields

        public readonly Promise<GetExpectedMarginResult> Promise;
        public readonly Size Size;

        #endregion

        #region Ctor

        public ResponsePerSize(Size size, Promise<GetExpectedMarginResult> promise)
        {
            Size = size;
            Promise = promise;
        }

        #endregion
    }

    #endregion

    #region Methods

    private void UpdateState()
    {
        if (!IsReady)
            ClearCache();
    }

    /// <summary>
    /// Runs before the ready change is announced, so when readiness is lost listeners already see
    /// an empty cache; no ExpectedMarginsChanged is raised on this path, and pending sizes are
    /// still sent.
    /// </summary>
    protected override void OnBeforeIsReadyChangedRaised()
    {
        UpdateState();
    }

    private void OnProtoExecutionEvent(ProtoExecutionEvent protoExecutionEvent, string cmdId)
    {
        // Only filled deals matter; the symbol is looked up by id and its cached margins are
        // dropped once the lookup succeeds.
        if (protoExecutionEvent.Deal?.DealStatus == ProtoDealStatus.Filled)
        {
            _symbolRepository
                .GetSymbolModelById(protoExecutionEvent.Deal.SymbolId, PublicCancellationToken.None)
                .OnSuccess(r => RemoveSymbolFromMap(r.SymbolModel.NotNull()));
        }
    }

    private void OnSymbolHasChangedEvent(ProtoSymbolHasChangesEvent protoSymbolHasChangesEvent, string cmdId)
    {
        var ids = protoSymbolHasChangesEvent.SymbolId;
        _symbolRepository
            .GetSeveralSymbolModelsByIds(ids, PublicCancellationToken.None)
            .OnSuccess(r => r.SymbolModels.ForEach(RemoveSymbolFromMap));
    }

    private void RemoveSymbolFromMap(ISymbol symbol)
    {
        if (_symbolExpectedMarginsMap.Remove(symbol.Id))
            ExpectedMarginsChanged.Raise();
    }

    private void OnTradingAccountInfoLeverageChanged(decimal leverage)
    {
        if (ClearCache())
            ExpectedMarginsChanged.Raise();
    }

    private void OnTraderAccountChanged()
    {
        if (ClearCache())
            ExpectedMarginsChanged.Raise();
    }

    private static void LogError(CalculateExpectedMarginsResult result, ICollection<decimal> requestedVolumeOrStakes, DomainSizeKind kind)
    {
        // Each side lists one key per line with a tab indent, so the two sets can be compared in
        // the log.
        var serverKeys = string.Join("\r\n", result.ExpectedMargins.Select(response => "\t" + response.VolumeOrStake));
        var clientKeys = string.Join("\r\n", requestedVolumeOrStakes.Select(value => "\t" + value));

        _logger.Info(string.Format("Size kind: {0}", kind));
        _logger.Info("Server keys:\r\n" + serverKeys);
        _logger.Info("Client keys:\r\n" + clientKeys);
        _logger.Error("Server and client has different size sets");
    }

    private IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(Size size, long symbolId)
    {
        // The lock makes the cache lookup and the insertion into the pending map one step with
        // respect to a concurrent drain in OnDeferredEventRaised.
        lock (_symbolSizesReadyForRequestMap)
        {
            var requestMaps = _symbolExpectedMarginsMap.GetOrCreateItem(symbolId);
            var readyToRequestMaps = _symbolSizesReadyForRequestMap.GetOrCreateItem(symbolId);

            switch (size.Kind)
            {
                case DomainSizeKind.Volume:
                    return CacheRequest(size.Volume, size, requestMaps.ByVolume, readyToRequestMaps.ByVolume);

                case DomainSizeKind.Stake:
                    return CacheRequest(size.Stake, size, requestMaps.ByStake, readyToRequestMaps.ByStake);

                default:
                    throw new ArgumentOutOfRangeException(nameof(size.Kind));
            }
        }
    }

    /// <summary>
    /// Reports whether anything was removed, so callers raise ExpectedMarginsChanged only on a real
    /// change; the pending map is left as it is.
    /// </summary>
    private bool ClearCache()
    {
        if (_symbolExpectedMarginsMap.Count == 0)
            return false;

        _symbolExpectedMarginsMap.Clear();

        return true;
    }

    private IPromise<GetExpectedMarginResult> CacheRequest(decimal key, Size size, IDictionary<decimal, ResponsePerSize> sizeMap, IDictionary<decimal, ResponsePerSize> toSendSizeMap)
    {
        // The key is the size after a round trip through the proto money form, so sizes that are
        // equal after that conversion share one entry and one promise; responses are matched
        // against these adjusted keys by VolumeOrStake.
        var adjustedKey = key.ToProtoMoney().ToMoneyFromCents();
        // A hit returns the stored promise as it is, even a completed or failed one.
        if (sizeMap.TryGetValue(adjustedKey, out var expectedCalculatedMargin))
            return expectedCalculatedMargin.Promise;

        expectedCalculatedMargin = new ResponsePerSize(size, new Promise<GetExpectedMarginResult>());
        sizeMap[adjustedKey] = expectedCalculatedMargin;
        toSendSizeMap[adjustedKey] = expectedCalculatedMargin;

        // Arms the batching timer; sizes added before it fires join the same batch.
        _deferredEvent.RaiseIfNeeded();

        return expectedCalculatedMargin.Promise;
    }

    private void OnDeferredEventRaised()
    {
        // Stakes and volumes go in separate calls. Each callback captures its own RequestMaps, so
        // clearing the outer map does not lose the promises it must complete.
        Dictionary<long, RequestMaps> toSend;
        lock (_symbolSizesReadyForRequestMap)
        {
            toSend = new Dictionary<long, RequestMaps>(_symbolSizesReadyForRequestMap);
            // Cleared as soon as the pending sizes are taken, so later requests start a new batch.
            _symbolSizesReadyForRequestMap.Clear();
        }
        foreach (var symbolId in toSend.Keys)
        {
            var marginCache = toSend[symbolId];
            // The Keys.Count checks skip an empty kind, which also guarantees that
            // OnSuccessCalculate gets a non-empty map.
            if (marginCache.ByStake.Keys.Count > 0)
            {
                // A failed call completes every promise of that kind for the symbol with a failure
                // result; those promises stay cached, so later requests for the same sizes get the
                // failure until the entry is removed.
                _expectedMarginCalculationService.CalculateByStakesAsync(marginCache.ByStake.Keys, symbolId)
                    .OnSuccess(r => OnSuccessCalculate(r, marginCache.ByStake))
                    .OnFailure(_ => marginCache.ByStake.Values.ForEach(response => response.Promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure())));
            }
            if (marginCache.ByVolume.Keys.Count > 0)
            {
                _expectedMarginCalculationService.CalculateByVolumesAsync(marginCache.ByVolume.Keys, symbolId)
                    .OnSuccess(r => OnSuccessCalculate(r, marginCache.ByVolume))
                    .OnFailure(_ => marginCache.ByVolume.Values.ForEach(response => response.Promise.RaiseCompleted(GetExpectedMarginResult.CreateFailure())));
            }
        }
    }

    private static void OnSuccessCalculate(CalculateExpectedMarginsResult result, Dictionary<decimal, ResponsePerSize> promisesMap)
    {
        // Example: requested keys are 1000 and 2000, and the response has 1000 and 3000. The sets
        // differ, so both are logged; 1000 is completed, 3000 has no promise and is ignored, and
        // 2000 is not completed by this call.
        var responsesKeys = result.ExpectedMargins.Select(em => em.VolumeOrStake).ToArray();
        var requestKeys = promisesMap.Keys.ToArray();

        var tail = responsesKeys.Except(requestKeys);
        var head = requestKeys.Except(responsesKeys);

        if (tail.Any() || head.Any())
        {
            // First cannot fail because the map is never empty here, and every entry in it has the
            // same kind.
            var kind = promisesMap.Values.First().Size.Kind;
            LogError(result, promisesMap.Keys, kind);
        }

        foreach (var expectedMarginResponse in result.ExpectedMargins)
        {
            if (promisesMap.TryGetValue(expectedMarginResponse.VolumeOrStake, out var responsePerVolume))
                responsePerVolume.Promise.RaiseCompleted(GetExpectedMarginResult.CreateSuccess(GetExpectedMargin(expectedMarginResponse, responsePerVolume.Size)));
        }
    }

    private static ExpectedMargin GetExpectedMargin(ExpectedMarginResponse response, Size size)
    {
        switch (size.Kind)
        {
            case DomainSizeKind.Volume:
                // The result size is rebuilt from the server's value; a volume keeps the requested
                // LotSize.
                return new ExpectedMargin(Size.FromVolume(response.VolumeOrStake, size.LotSize), response.BuyMargin, response.SellMargin);

            case DomainSizeKind.Stake:
                return new ExpectedMargin(Size.FromStake(response.VolumeOrStake), response.BuyMargin, response.SellMargin);

            default:
                throw new ArgumentOutOfRangeException(nameof(size.Kind));
        }
    }

    public override void Dispose()
    {
        _deferredEvent.Raised -= OnDeferredEventRaised;
        _currentTraderAccountProvider.CurrentTraderAccountChanged -= OnTraderAccountChanged;
        _tradingAccountInfoRepository.TradingAccountInfo.LeverageChanged -= OnTradingAccountInfoLeverageChanged;

        _communicator.UnregisterCallback<ProtoSymbolHasChangesEvent>(OnSymbolHasChangedEvent);
        _communicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEvent);

        // Handlers are detached first, so a later firing no longer reaches OnDeferredEventRaised.
        _deferredEvent.Dispose();

        base.Dispose();
    }

    #endregion
}
