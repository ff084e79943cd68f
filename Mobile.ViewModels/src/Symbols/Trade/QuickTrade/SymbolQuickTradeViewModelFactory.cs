/*
 * Holds the shared services and factories that every quick trade view model needs, so callers
 * supply only the per-screen symbol context, size context and method name. Each Create call builds
 * a new, independent view model. The factory keeps no per-call state and never disposes what it
 * creates, which leaves disposal to the caller.
 */
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Trading;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using Mobile.ViewModels.Controls.SizeControl;
using SymbolStatusValueSource = Mobile.ViewModels.Symbols.Status.ISymbolStatusValueSource;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    public class SymbolQuickTradeViewModelFactory : ISymbolQuickTradeViewModelFactory
    {
        /// <summary>
        /// All fields are set once in the constructor and passed unchanged to each view model. Each
        /// view model then builds its own cancellation token, status source and size view model
        /// through the factories held here.
        /// </summary>
        private readonly IActivateAccountService _activateAccountService;
        private readonly IAsyncMobileRelayCommandFactory _asyncMobileRelayCommandFactory;
        private readonly ITapTradeConfirmationService _confirmationService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IQuickTradeSettingsService _quickTradeSettingsService;
        private readonly IFactory<ISymbolContext, SymbolStatusValueSource> _symbolStatusValueSourceFactory;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private readonly ISizeViewModelFactory _sizeViewModelFactory;

        /// <summary>
        /// Takes the same services as the view model constructor, minus its first three arguments.
        /// Adding a dependency there needs the same addition here, in a field and in Create.
        /// </summary>
        public SymbolQuickTradeViewModelFactory(IQuickTradeService quickTradeService, IQuickTradeSettingsService quickTradeSettingsService,
            ITapTradeConfirmationService confirmationService, IActivateAccountService activateAccountService,
            ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IFactory<ISymbolContext, SymbolStatusValueSource> symbolStatusValueSourceFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ISizeViewModelFactory sizeViewModelFactory)
        {
            _quickTradeService = quickTradeService;
            _quickTradeSettingsService = quickTradeSettingsService;
            _confirmationService = confirmationService;
            _activateAccountService = activateAccountService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _symbolStatusValueSourceFactory = symbolStatusValueSourceFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _asyncMobileRelayCommandFactory = asyncMobileRelayCommandFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
        }

        /// <summary>
        /// Returns a new instance on every call. Two calls with the same contexts give two view
        /// models, each subscribed to its own status source, so each caller must dispose its own.
        /// The arguments follow the constructor's positional order exactly.
        /// </summary>
        public ISymbolQuickTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName)
        {
            return new SymbolQuickTradeViewModel(symbolContext, sizeContext, methodName, _quickTradeService, _quickTradeSettingsService,
                _confirmationService, _activateAccountService, _tradeCommandFactory, _tradingCommandService, _symbolStatusValueSourceFactory,
                _symbolTradeQuotesViewModelFactory, _asyncMobileRelayCommandFactory, _privateCancellationTokenFactory, _sizeViewModelFactory);
        }
    }
}
