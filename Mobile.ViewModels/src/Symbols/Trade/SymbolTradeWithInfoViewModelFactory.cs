/*
 * A container-exported factory that receives the shared services and child factories once through
 * injection. Each Create call combines them with a caller-supplied chart context, symbol context,
 * button statuses and method name to build a SymbolTradeWithInfoViewModel. The factory keeps no
 * reference to the view models it returns, so activating, deactivating and disposing them is up to
 * the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Registers this class in the container under ISymbolTradeWithInfoViewModelFactory, so
    /// consumers resolve it through the interface.
    /// </summary>
    [Export(typeof(ISymbolTradeWithInfoViewModelFactory))]
    public class SymbolTradeWithInfoViewModelFactory : ISymbolTradeWithInfoViewModelFactory
    {
        /// <summary>
        /// These fields hold dependencies that every created view model shares. The per-instance
        /// state, such as the order contexts and cancellation token, is built inside the view model
        /// constructor from these factories.
        /// </summary>
        private readonly IContextFactory _contextFactory;
        private readonly IDeviceInfoProvider _deviceInfoProvider;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> _spotQuotesAutoSubscriberFactory;
        private readonly IChartSheetPendingOrderViewModelFactory _symbolPendingOrderViewModelFactory;
        private readonly ISymbolRepository _symbolRepository;
        private readonly ISymbolTradeHeaderViewModelFactory _symbolTradeHeaderViewModelFactory;
        private readonly ISymbolTradeViewModelFactory _symbolTradeViewModelFactory;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;

        /// <summary>
        /// This constructor only stores its arguments, and symbolDefaultSizeService is accepted
        /// without being stored.
        /// </summary>
        public SymbolTradeWithInfoViewModelFactory(ISymbolTradeViewModelFactory symbolTradeViewModelFactory,
                                                   ISizeContextFactory sizeContextFactory,
                                                   ISizePersistenceServiceFactory sizePersistenceServiceFactory,
                                                   ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory,
                                                   INavigationCommandFactory navigationCommandFactory,
                                                   INavigationService navigationService,
                                                   ISymbolDefaultSizeService symbolDefaultSizeService,
                                                   IDeviceInfoProvider deviceInfoProvider,
                                                   IMobileRelayCommandFactory mobileRelayCommandFactory,
                                                   ISymbolRepository symbolRepository,
                                                   IContextFactory contextFactory,
                                                   IFactory<ISymbolContext, ISpotQuotesAutoSubscriberPerDependency> spotQuotesAutoSubscriberFactory,
                                                   IChartSheetPendingOrderViewModelFactory symbolPendingOrderViewModelFactory,
                                                   IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolTradeViewModelFactory = symbolTradeViewModelFactory;
            _sizeContextFactory = sizeContextFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _symbolTradeHeaderViewModelFactory = symbolTradeHeaderViewModelFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _navigationService = navigationService;
            _deviceInfoProvider = deviceInfoProvider;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _symbolRepository = symbolRepository;
            _contextFactory = contextFactory;
            _spotQuotesAutoSubscriberFactory = spotQuotesAutoSubscriberFactory;
            _symbolPendingOrderViewModelFactory = symbolPendingOrderViewModelFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Returns a new, independent view model on every call. Two calls with the same symbol
        /// context yield separate order contexts, commands and cancellation tokens.
        /// </summary>
        public ISymbolTradeWithInfoViewModel Create(IThreadSafeChartContext threadSafeChartContext,
                                                    ISymbolContext symbolContext,
                                                    FavoriteButtonStatus favoriteButtonStatus,
                                                    StatusButtonStatus statusButtonStatus,
                                                    string methodName)
        {
            // The arguments are positional and must follow the view model constructor's parameter
            // order. Several share a type, such as the factories or the two contexts, so a swap
            // may still compile.
            return new SymbolTradeWithInfoViewModel(threadSafeChartContext,
                                                    _contextFactory,
                                                    symbolContext,
                                                    favoriteButtonStatus,
                                                    statusButtonStatus,
                                                    methodName,
                                                    _symbolTradeViewModelFactory,
                                                    _sizeContextFactory,
                                                    _sizePersistenceServiceFactory,
                                                    _symbolTradeHeaderViewModelFactory,
                                                    _navigationCommandFactory,
                                                    _navigationService,
                                                    _deviceInfoProvider,
                                                    _mobileRelayCommandFactory,
                                                    _spotQuotesAutoSubscriberFactory,
                                                    _symbolPendingOrderViewModelFactory,
                                                    _symbolRepository,
                                                    _privateCancellationTokenFactory);
        }
    }
}
