/*
 * Drives the buy and sell buttons of one symbol. A single tap first offers account activation,
 * then reads the size and lets the quick trade mode and the confirmation service decide whether to
 * trade. A double tap trades only in double-tap mode. Both paths end in ExecuteTrade, which builds
 * a market order parameter and hands the command to the trading service. Activate and Deactivate
 * create and dispose the quotes view model, and they and every symbol status change re-evaluate
 * whether the commands can run.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.Domain.Sizes;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Parameters;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using SymbolStatusValueSource = Mobile.ViewModels.Symbols.Status.ISymbolStatusValueSource;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// Buy and sell buttons of the symbol screen. A tap sends a market order for the size in the
    /// size context at tap time, with the quick trade protections when they are allowed and on.
    /// </summary>
    public sealed class SymbolQuickTradeViewModel : ViewModel, ISymbolQuickTradeViewModel
    {
        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// Dispose cancels this token. Its public token is passed to confirmation prompts, so a
        /// prompt still pending is tied to this view model's lifetime.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ITapTradeConfirmationService _confirmationService;
        /// <summary>
        /// Copied into every MarketOrderParameter this class builds.
        /// </summary>
        private readonly string _methodName;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IQuickTradeSettingsService _quickTradeSettingsService;
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly SymbolStatusValueSource _symbolStatusValueSource;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        /// <summary>
        /// Gates CanTrade, so all four commands report false until Activate runs.
        /// </summary>
        private bool _isActivated;
        private ISymbolTradeQuotesViewModel _quotesViewModel;

        public SymbolQuickTradeViewModel(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName,
            IQuickTradeService quickTradeService, IQuickTradeSettingsService quickTradeSettingsService,
            ITapTradeConfirmationService confirmationService, IActivateAccountService activateAccountService,
            ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService,
            IFactory<ISymbolContext, SymbolStatusValueSource> symbolStatusValueSourceFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ISizeViewModelFactory sizeViewModelFactory)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _methodName = methodName;
            _quickTradeService = quickTradeService;
            _quickTradeSettingsService = quickTradeSettingsService;
            _confirmationService = confirmationService;
            _activateAccountService = activateAccountService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
            _cancellationToken = privateCancellationTokenFactory.Create();
            // Created per instance from the symbol context. Like the size view model below, it is
            // owned here and disposed in Dispose.
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(_symbolContext);
            SizeViewModel = sizeViewModelFactory.Create(_sizeContext, _symbolContext);

            // Each command checks CanTrade for its own side, so the single-tap and double-tap
            // commands of one side always enable and disable together.
            BuySingleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            BuyDoubleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            SellSingleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);
            SellDoubleTapCommand = asyncMobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);

            // A status change re-evaluates all four commands. Dispose removes this handler before
            // anything else.
            _symbolStatusValueSource.Invalidated += RaiseCanExecuteChanged;
        }

        public IAsyncMobileCommand BuySingleTapCommand { get; }
        public IAsyncMobileCommand BuyDoubleTapCommand { get; }
        public IAsyncMobileCommand SellSingleTapCommand { get; }
        public IAsyncMobileCommand SellDoubleTapCommand { get; }
        public ISizeViewModel SizeViewModel { get; }

        public ISymbolTradeQuotesViewModel QuotesViewModel
        {
            get => _quotesViewModel;
            private set => SetProperty(ref _quotesViewModel, value);
        }

        /// <summary>
        /// A second call returns early, so the quotes view model is created once per activation.
        /// Raising CanExecuteChanged afterwards lets the buttons enable now that _isActivated is
        /// true.
        /// </summary>
        public void Activate()
        {
            if (_isActivated)
            {
                return;
            }

            _isActivated = true;
            QuotesViewModel = _symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Has no guard, so calling it while inactive just sets null and false again. The quotes
        /// view model is disposed before the property is cleared.
        /// </summary>
        public void Deactivate()
        {
            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
            _isActivated = false;
            RaiseCanExecuteChanged();
        }

        private void RaiseCanExecuteChanged()
        {
            BuySingleTapCommand.RaiseCanExecuteChanged();
            BuyDoubleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
            SellDoubleTapCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Both conditions must hold: the view model is activated, and the symbol status allows
        /// market orders on that side.
        /// </summary>
        private bool CanTrade(TradeSide tradeSide) => _isActivated && _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(tradeSide);

        private async Task TradeSingleTap(TradeSide tradeSide)
        {
            // Returns without trading when the account-activation navigation was triggered.
            if (_activateAccountService.TryNavigateToActivateAccountIfNeed())
            {
                return;
            }

            // The size is taken at tap time, before any confirmation is awaited.
            var size = _sizeContext.Value;
            if (await ShouldExecuteSingleTap(tradeSide, size))
            {
                ExecuteTrade(tradeSide, size);
            }
        }

        /// <summary>
        /// Trades only when quick trade is on and in double-tap mode, with no confirmation step. In
        /// any other state it returns a completed task and does nothing.
        /// </summary>
        private Task TradeDoubleTap(TradeSide tradeSide)
        {
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap)
            {
                ExecuteTrade(tradeSide, _sizeContext.Value);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Quick trade off: always confirm. Single tap: trade at once. With confirmation: ask.
        /// Double tap mode: a single tap does nothing.
        /// </summary>
        private async Task<bool> ShouldExecuteSingleTap(TradeSide tradeSide, Size size)
        {
            if (!_quickTradeService.IsQuickTradeEnabled)
            {
                return await Confirm(tradeSide, size);
            }

            switch (_quickTradeService.Mode)
            {
                case QuickTradeMode.SingleTap:
                    return true;
                case QuickTradeMode.SingleTapWithConfirmation:
                    return await Confirm(tradeSide, size);
                // Any mode not listed, DoubleTap included, makes a single tap a no-op.
                default:
                    return false;
            }
        }

        private Task<bool> Confirm(TradeSide tradeSide, Size size)
        {
            // Always passes WithConfirmation, whatever the quick trade mode is, and
            // AskForConfirmationIfNeeded decides whether a prompt appears. The token passed in is
            // cancelled when this view model is disposed.
            return _confirmationService.AskForConfirmationIfNeeded(TapTradeMode.WithConfirmation, tradeSide, size, _symbolContext.Value, _cancellationToken.PublicToken);
        }

        private void ExecuteTrade(TradeSide tradeSide, Size size)
        {
            // VwapCalculationMode.Base is fixed for every quick trade order.
            var parameter = new MarketOrderParameter(_methodName, tradeSide, _symbolContext.Value, size, VwapCalculationMode.Base);
            // Settings protections are added only when quick trade is on and protection is
            // allowed. Otherwise the order carries no stop loss or take profit from settings.
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.IsQuickTradeProtectionAllowed)
            {
                var stopLoss = _quickTradeSettingsService.StopLoss;
                if (stopLoss.IsEnabled)
                {
                    // The pips are made absolute, so a stored -20 becomes 20. A missing trigger
                    // method becomes the enum's default value, and the last argument is always
                    // false here.
                    parameter.StopLoss = RelativeStopLoss.TryCreate(System.Math.Abs(stopLoss.Pips), stopLoss.TriggerMethod.GetValueOrDefault(), stopLoss.IsTrailingStopLoss, false);
                }

                var takeProfit = _quickTradeSettingsService.TakeProfit;
                if (takeProfit.IsEnabled)
                {
                    // Also absolute, so 15 and -15 both give 15 pips.
                    parameter.TakeProfitProtection = System.Math.Abs(takeProfit.Pips);
                }
            }

            // Not awaited, because ExecuteTrade is void. The async tap command completes once the
            // command has been handed over.
            _tradingCommandService.ExecuteCommandWithNotification(_tradeCommandFactory.CreateMarketOrderCommand(parameter));
        }

        /// <summary>
        /// Detaches the status handler first, so no CanExecuteChanged reaches commands being
        /// disposed. It then cancels pending prompts and disposes everything created here: the
        /// commands, the status source, the quotes view model and the size view model.
        /// </summary>
        public void Dispose()
        {
            _symbolStatusValueSource.Invalidated -= RaiseCanExecuteChanged;
            _cancellationToken.Cancel();
            BuySingleTapCommand.Dispose();
            BuyDoubleTapCommand.Dispose();
            SellSingleTapCommand.Dispose();
            SellDoubleTapCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            QuotesViewModel?.Dispose();
            SizeViewModel.Dispose();
        }
    }
}
