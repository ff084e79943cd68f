/*
 * Creates defer exchangers for a pair of assets, returning a VoidDeferExchanger when either asset
 * is null. For a valid pair it hands DeferExchanger a lambda that builds a fresh
 * AutoSubscribingDeferExchangerContext from the injected services, so each exchanger gets its own
 * context.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Assets;
using Mobile.Domain.Symbols.Exchangers.Defer;
using Mobile.Domain.Symbols.Quotes;

namespace Mobile.Domain.Symbols.Exchangers
{
    [Export(typeof(IDeferExchangerFactory))]
    public class DeferExchangerFactory : IDeferExchangerFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DeferExchangerFactory");
        private readonly IAssetRepository _assetRepository;
        private readonly IExchangerAsyncManager _exchangerAsyncManager;
        private readonly ISpotQuoteSubscriptionManager _spotQuoteSubscriptionManager;
        private readonly ISystemReadyMonitor _systemReadyMonitor;

        public DeferExchangerFactory(IExchangerAsyncManager exchangerAsyncManager, IAssetRepository assetRepository, ISpotQuoteSubscriptionManager spotQuoteSubscriptionManager, ISystemReadyMonitor systemReadyMonitor)
        {
            _exchangerAsyncManager = exchangerAsyncManager;
            _assetRepository = assetRepository;
            this._spotQuoteSubscriptionManager = spotQuoteSubscriptionManager;
            this._systemReadyMonitor = systemReadyMonitor;
        }

        public IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset)
        {
            // The context is built inside DeferExchanger's constructor when it calls the lambda,
            // not here.
            return ArgumentsAreValid(fromAsset, toAsset)
                ? new DeferExchanger(() => new AutoSubscribingDeferExchangerContext(fromAsset, toAsset, _exchangerAsyncManager, _systemReadyMonitor, _assetRepository, _spotQuoteSubscriptionManager))
                : new VoidDeferExchanger();
        }

        private bool ArgumentsAreValid(IAsset fromAsset, IAsset toAsset)
        {
            // A null asset is logged rather than thrown, so callers always get an exchanger object
            // back.
            if (fromAsset != null && toAsset != null)
            {
                return true;
            }

            // Logs both asset names before reporting the error, which shows which side is missing.
            _logger.Info($"fromAsset: {fromAsset?.Name.ToStringOrNullValue()}, toAsset: {toAsset?.Name.ToStringOrNullValue()}");

            _logger.DevError("XT-10320: cannot exchange null Asset");
            
            return false;
        }
    }
}
