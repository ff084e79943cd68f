/*
 * Creates one TargetTradeViewModel per chart target. The container injects the shared services
 * once, through the constructor. Each Create call combines them with the per-target symbol
 * context, data provider, listener, tap mode, method name and provider name. The factory keeps no
 * reference to the view models it returns, so activating, deactivating and disposing them is left
 * to the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// The Export attribute exposes this class under ITargetTradeViewModelFactory.
    /// </summary>
    [Export(typeof(ITargetTradeViewModelFactory))]
    public sealed class TargetTradeViewModelFactory : ITargetTradeViewModelFactory
    {
        /// <summary>
        /// Every created view model shares these services. The factory fields are passed through as
        /// factories, so each view model builds its own size context, status source, commands,
        /// persistence service, size view model, protections view model and cancellation token.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusValueSourceFactory;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        private readonly ITargetProtectionsViewModelFactory _targetProtectionsViewModelFactory;
        private readonly ITargetTradeValidator _targetTradeValidator;
        private readonly ITargetTradingService _targetTradingService;

        public TargetTradeViewModelFactory(
            ISizeContextFactory sizeContextFactory,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITargetTradingService targetTradingService,
            ITargetProtectionsViewModelFactory targetProtectionsViewModelFactory,
            ITapTradeConfirmationService confirmationService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IQuickTradeService quickTradeService,
            ITargetTradeValidator targetTradeValidator)
        {
            _sizeContextFactory = sizeContextFactory;
            _activateAccountService = activateAccountService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _targetTradingService = targetTradingService;
            _targetProtectionsViewModelFactory = targetProtectionsViewModelFactory;
            _confirmationService = confirmationService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _quickTradeService = quickTradeService;
            _targetTradeValidator = targetTradeValidator;
        }

        /// <summary>
        /// Each call returns a new instance, so two calls for the same symbol context give
        /// independent view models that each subscribe to that context. The listener may be null.
        /// methodName goes with every trade, while providerName reaches only the protections view
        /// model.
        /// </summary>
        public ITargetTradeViewModel Create(
            ISymbolContext symbolContext,
            ITargetTradingDataProvider tradingDataProvider,
            ITargetTradeListener? targetTradeListener,
            TapTradeMode tradeMode,
            string methodName,
            string providerName)
        {
            // Arguments are positional and follow the TargetTradeViewModel constructor order, not
            // this factory's constructor order. methodName and providerName are both strings, so
            // swapping them still compiles but sends the provider name with trades and shows the
            // method name in the protections view model.
            return new TargetTradeViewModel(
                symbolContext,
                tradingDataProvider,
                targetTradeListener,
                tradeMode,
                methodName,
                _sizeContextFactory,
                _activateAccountService,
                _symbolStatusValueSourceFactory,
                _symbolTradeQuotesViewModelFactory,
                _asyncMobileRelayCommandFactory,
                _sizePersistenceServiceFactory,
                _sizeViewModelFactory,
                _targetTradingService,
                _targetProtectionsViewModelFactory,
                _confirmationService,
                _privateCancellationTokenFactory,
                _quickTradeService,
                _targetTradeValidator,
                providerName);
        }
    }
}
