/*
 * Builds the quick-trade panel used inside blotter items. It holds twelve services received once
 * through its constructor. Every Create call returns a new BlotterTradeViewModel that receives the
 * caller's symbol context, trade side and method name followed by all twelve services. The factory
 * keeps no per-call state, so instances share only the injected services.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Transient registration: a new factory per resolve, though each instance behaves the same.
    /// </summary>
    [Export(InstanceKind.Transient, As = typeof(ITradeViewModelFactory))]
    public class TradeViewModelFactory: ITradeViewModelFactory
    {
        private readonly IActivateAccountService _activateAccountService;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        /// <summary>
        /// Creates a size view model from both a size context and a symbol context. The
        /// ISizeContext input is expected to come from the size context factory that the trade view
        /// model also receives.
        /// </summary>
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelFactory;
        /// <summary>
        /// Produces the status value source from a symbol context. Each trade view model applies it
        /// to its own symbol.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolStatusValueSource> _symbolStatusValueSourceFactory;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;


        public TradeViewModelFactory(ISizeContextFactory sizeContextFactory,
            IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITapTradeConfirmationService confirmationService,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IQuickTradeService quickTradeService)
        {
            _sizeContextFactory = sizeContextFactory;
            _activateAccountService = activateAccountService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _confirmationService = confirmationService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _quickTradeService = quickTradeService;
        }

        /// <summary>
        /// The argument order follows the BlotterTradeViewModel constructor, not the field
        /// declaration order. Keep both in step when adding a service, since several parameters are
        /// factories that differ only by their generic types. The methodName string is forwarded
        /// unchanged.
        /// </summary>
        public IBlotterTradeViewModel Create(ISymbolContext symbolContext, TradeSide tradeSide, string methodName)
        {
            return new BlotterTradeViewModel(symbolContext, tradeSide, methodName, _sizeContextFactory,
                _activateAccountService, _symbolStatusValueSourceFactory, _symbolTradeQuotesViewModelFactory,
                _mobileRelayCommandFactory, _sizePersistenceServiceFactory, _sizeViewModelFactory, _confirmationService,
                _tradeCommandFactory, _tradingCommandService, _privateCancellationTokenFactory, _quickTradeService);
        }
    }
}
