/*
 * Backs the buy and sell controls of a chart target: four commands place a market trade on the
 * current symbol, using the shared size context and the protections chosen in the protections view
 * model. Whether a command can run depends on the data provider's direction and target price, a
 * validator and the symbol's status. The change handlers re-query that state when the target, the
 * quotes or the status change. Activate builds the quotes and size child view models and
 * subscribes to quotes, Deactivate tears them down again, and Dispose releases everything the
 * constructor created.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Chart.Targets.Common.Trade.Protections;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using System;
using System.Threading.Tasks;
using static Core.Tools.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    public sealed class TargetTradeViewModel : ViewModel, ITargetTradeViewModel
    {
        private static readonly ILogger _logger = GetClassLogger(nameof(TargetTradeViewModel));

        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// Created once per instance. Its public token goes to confirmation dialogs, and it is
        /// cancelled in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ITapTradeConfirmationService _confirmationService;
        /// <summary>
        /// Cached copy of the provider's IsRising, updated only when the provider's Changed handler
        /// calls Refresh.
        /// </summary>
        private readonly ICalculatedField<bool?> _isRising;
        /// <summary>
        /// Passed unchanged to the trading service with every trade.
        /// </summary>
        private readonly string _methodName;
        private readonly IQuickTradeService _quickTradeService;
        /// <summary>
        /// Held only so that it is disposed together with this view model.
        /// </summary>
        private readonly ISizePersistenceService _sizePersistenceService;
        private readonly IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> _sizeViewModelFactory;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        /// <summary>
        /// Optional; when null, trades run without notifying anyone.
        /// </summary>
        private readonly ITargetTradeListener? _targetTradeListener;
        private readonly ITargetTradeValidator _targetTradeValidator;
        private readonly ITargetTradingDataProvider _targetTradingDataProvider;
        private readonly ITargetTradingService _targetTradingService;

        /// <summary>
        /// Guards Activate, so a repeated call neither creates a second set of child view models
        /// nor adds the quotes handler twice.
        /// </summary>
        private bool _isActivated;
        private ISymbolTradeQuotesViewModel? _quotesViewModel;
        private ISizeViewModelWithDescription? _sizeViewModel;

        public TargetTradeViewModel(
            ISymbolContext symbolContext,
            ITargetTradingDataProvider targetTradingDataProvider,
            ITargetTradeListener? targetTradeListener,
            TapTradeMode tradeMode,
            string methodName,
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
            ITargetTradeValidator targetTradeValidator,
            string providerName)
        {
            _symbolContext = symbolContext;
            _targetTradingDataProvider = targetTradingDataProvider;
            _activateAccountService = activateAccountService;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _sizeViewModelFactory = sizeViewModelFactory;
            _targetTradeListener = targetTradeListener;
            _methodName = methodName;
            TapTradeMode = tradeMode;
            _targetTradingService = targetTradingService;
            _confirmationService = confirmationService;
            _quickTradeService = quickTradeService;
            _targetTradeValidator = targetTradeValidator;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            _isRising = this.CreateCalculatedField("IsRising", () => _targetTradingDataProvider.IsRising);

            // The size context is created before the persistence service and the protections view
            // model because both receive it. It uses the Chart order-size group.
            MainThreadSizeContext = sizeContextFactory.Create(_symbolContext.Value, DefaultOrderSizeGroup.Chart);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(MainThreadSizeContext, _symbolContext);
            ProtectionsViewModel = targetProtectionsViewModelFactory.Create(
                symbolContext,
                MainThreadSizeContext,
                _targetTradingDataProvider,
                providerName);

            // For each side, the single-tap and double-tap commands share the same CanTrade
            // predicate and differ only in the action they run.
            BuySingleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            BuyDoubleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            SellSingleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);
            SellDoubleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);

            // Subscriptions come last, after every field the handlers read has been assigned.
            _targetTradingDataProvider.Changed += OnTargetContextTargetChanged;
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        private ISymbol SymbolModel => _symbolContext.Value;

        /// <summary>
        /// Both nullable provider values must be present before the validator is asked. For
        /// example, IsRising = true with TargetPrice = null is invalid, so CanTrade returns false
        /// for both sides.
        /// </summary>
        private bool IsValid => _targetTradingDataProvider.IsRising is bool isRising
            && _targetTradingDataProvider.TargetPrice is decimal targetPrice
            && _targetTradeValidator.IsValid(SymbolModel, isRising, targetPrice);

        public ISizeContext MainThreadSizeContext { get; }

        public TapTradeMode TapTradeMode { get; }

        public ITargetProtectionsViewModel ProtectionsViewModel { get; }

        public IAsyncMobileCommand BuySingleTapCommand { get; }

        public IAsyncMobileCommand BuyDoubleTapCommand { get; }

        public IAsyncMobileCommand SellSingleTapCommand { get; }

        public IAsyncMobileCommand SellDoubleTapCommand { get; }

        /// <summary>
        /// The setter raises PropertyChanged, so bindings follow Activate and Deactivate as they
        /// replace or clear the child view model.
        /// </summary>
        public ISizeViewModelWithDescription? SizeViewModel
        {
            get => _sizeViewModel;
            private set
            {
                _sizeViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolTradeQuotesViewModel? QuotesViewModel
        {
            get => _quotesViewModel;
            private set
            {
                _quotesViewModel = value;
                RaisePropertyChanged();
            }
        }

        public void Activate()
        {
            if (_isActivated)
            {
                return;
            }

            _isActivated = true;

            // The single-tap commands recompute their enabled state when the view becomes active.
            BuySingleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
            // QuotesViewModel and SizeViewModel exist only between Activate and Deactivate;
            // outside that window they are null.
            QuotesViewModel = _symbolTradeQuotesViewModelFactory.Create(_symbolContext, MainThreadSizeContext);
            _symbolContext.QuotesChanged += OnQuotesChanged;
            SizeViewModel = _sizeViewModelFactory.Create(MainThreadSizeContext, _symbolContext);
        }

        public void Deactivate()
        {
            // There is no activation check here. A second Deactivate finds both child view models
            // null, skips their disposal and removes a handler that is no longer attached.
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            BuySingleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
            SizeViewModel?.Dispose();
            SizeViewModel = null;
            // Cleared last, so a later Activate rebuilds the child view models.
            _isActivated = false;
        }

        public bool? IsRising => _isRising.Value;

        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuySingleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
        }

        private void OnTargetContextTargetChanged()
        {
            // Re-reads the provider's direction into the cached field. CanTrade reads the provider
            // directly, so the command refresh below does not depend on this value.
            _isRising.Refresh();
            BuySingleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
        }

        private void OnQuotesChanged(QuoteType obj)
        {
            BuySingleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A side can trade only when the target is valid and the symbol status allows market
        /// orders for that side.
        /// </summary>
        private bool CanTrade(TradeSide tradeSide) => IsValid && _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(tradeSide);

        private async Task TradeSingleTap(TradeSide tradeSide)
        {
            // When the account still needs activation, the helper navigates away and the tap ends
            // without a trade.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            // Size is read once, and that same value is logged, confirmed and traded. A size
            // change made while the confirmation dialog is open does not affect this trade.
            var size = MainThreadSizeContext.Value;
            _logger.Info($"Take size {size} from #{MainThreadSizeContext.RuntimeId}");

            // Example: with quick trade on in DoubleTap mode, ShouldExecuteSingleTap falls to the
            // default arm and returns false, so a single tap places nothing and only the
            // double-tap command trades. With SingleTapWithConfirmation, the confirmation uses
            // WithConfirmation whatever TapTradeMode this view model was given.
            if (await ShouldExecuteSingleTap(tradeSide, size))
            {
                await ExecuteTrade(tradeSide, size);
            }
        }

        private async Task TradeDoubleTap(TradeSide tradeSide)
        {
            var size = MainThreadSizeContext.Value;
            // A double tap trades only when quick trade is on in DoubleTap mode, and then without
            // any confirmation. In every other state the tap does nothing.
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap)
            {
                await ExecuteTrade(tradeSide, size);
            }
        }

        /// <summary>
        /// QuickTrade logic:
        /// 1) If quickTrade is enabled, execute logic defined by quickTrade mode
        /// 2) If quickTrade is disabled, ask for confirmation or not
        /// </summary>
        private async Task<bool> ShouldExecuteSingleTap(TradeSide tradeSide, Size size) => !_quickTradeService.IsQuickTradeEnabled
            ? await ShowConfirmation(tradeSide, TapTradeMode, size)
            : _quickTradeService.Mode switch
            {
                QuickTradeMode.SingleTap => true,
                QuickTradeMode.SingleTapWithConfirmation => await ShowConfirmation(tradeSide, TapTradeMode.WithConfirmation, size),
                _ => false
            };

        /// <summary>
        /// Passes the public side of the token that Dispose cancels, tying a pending confirmation
        /// to this view model's lifetime.
        /// </summary>
        private async Task<bool> ShowConfirmation(TradeSide tradeSide, TapTradeMode tapTradeMode, Size size) => await _confirmationService.AskForConfirmationIfNeeded(tapTradeMode, tradeSide, size, SymbolModel, _cancellationToken.PublicToken).HandleCancellationForValueTypeResult();

        private async Task ExecuteTrade(TradeSide tradeSide, Size size)
        {
            // Each protection is sent only when its checkbox is on; otherwise it is null.
            // StopLossOrGsl supplies the value for both kinds of stop, and the guaranteed flag
            // tells the service which one it is.
            decimal? stopLoss = ProtectionsViewModel.IsStopLossChecked ? ProtectionsViewModel.StopLossOrGsl : null;
            decimal? takeProfit = ProtectionsViewModel.IsTakeProfitChecked ? ProtectionsViewModel.TakeProfit : null;

            // The trade is started, the listener is notified, and only then is the task awaited,
            // so OnTrade runs before the trade completes.
            var tradeTask = _targetTradingService.TradeAsync(tradeSide, SymbolModel, size, stopLoss, takeProfit, ProtectionsViewModel.IsGuaranteedStopLossChecked, _methodName);
            _targetTradeListener?.OnTrade();
            await tradeTask;
        }

        public void Dispose()
        {
            // Handlers are removed first, so no event reaches the commands or child view models
            // disposed below.
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _targetTradingDataProvider.Changed -= OnTargetContextTargetChanged;
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            // Cancels a confirmation started by ShowConfirmation that is still waiting.
            _cancellationToken.Cancel();

            // The four commands, the status source, the persistence service and the protections
            // view model were all created in the constructor and are owned here. The child view
            // models are non-null only if Activate ran without a later Deactivate.
            BuySingleTapCommand.Dispose();
            BuyDoubleTapCommand.Dispose();
            SellSingleTapCommand.Dispose();
            SellDoubleTapCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _sizePersistenceService.Dispose();
            SizeViewModel?.Dispose();
            QuotesViewModel?.Dispose();
            ProtectionsViewModel.Dispose();
        }
    }
}
