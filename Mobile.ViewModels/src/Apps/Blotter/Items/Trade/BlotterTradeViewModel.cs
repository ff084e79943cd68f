/*
 * Inline trade panel on a feed card. One size context, created for the quick trade panel group, is
 * shared with the size editor and the quotes view model. Four commands cover buy and sell for
 * single and double taps, and each is enabled only while the symbol status allows a market order
 * on its side. A single tap checks account activation and then lets the quick trade settings
 * choose between trading, ignoring the tap or asking for confirmation. Every trade is sent as a
 * market order through the trading command service.
 */
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Mobile.Domain.Trade;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading;
using Mobile.Domain.Trading.Parameters;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.Quotes;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// Inline trade panel of a feed card: buy and sell send a market order for the size chosen in
    /// the panel, asking for confirmation the way the quick trade settings say.
    /// </summary>
    public sealed class BlotterTradeViewModel : ViewModel, IBlotterTradeViewModel
    {
        private readonly IActivateAccountService _activateAccountService;
        /// <summary>
        /// Cancelled in Dispose. Its public token goes to the confirmation prompt, so a prompt
        /// still being awaited is cancelled along with the panel.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly ITapTradeConfirmationService _confirmationService;
        /// <summary>
        /// Passed unchanged into every market order parameter this panel sends.
        /// </summary>
        private readonly string _methodName;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ISizeContext _sizeContext;
        private readonly ISizePersistenceService _sizePersistenceService;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public BlotterTradeViewModel(ISymbolContext symbolContext, TradeSide tradeSide, string methodName,
            ISizeContextFactory sizeContextFactory, IActivateAccountService activateAccountService,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            IFactory<ISizeContext, ISymbolContext, ISizeViewModelWithDescription> sizeViewModelFactory,
            ITapTradeConfirmationService confirmationService, ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IQuickTradeService quickTradeService)
        {
            _symbolContext = symbolContext;
            _methodName = methodName;
            _activateAccountService = activateAccountService;
            _confirmationService = confirmationService;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _quickTradeService = quickTradeService;
            TradeSide = tradeSide;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(symbolContext);
            // The same size context goes to the size editor and the quotes view model. The trade
            // methods read its Value at tap time, so an order uses the size shown in the panel.
            _sizeContext = sizeContextFactory.Create(symbolContext.Value, DefaultOrderSizeGroup.QuickTradePanel);
            _sizePersistenceService = sizePersistenceServiceFactory.Create(_sizeContext, symbolContext);
            SizeViewModel = sizeViewModelFactory.Create(_sizeContext, symbolContext);
            QuotesViewModel = symbolTradeQuotesViewModelFactory.Create(symbolContext, _sizeContext);

            // The TradeSide given to the constructor does not limit these commands. Both sides are
            // always created, and each is gated by CanTrade for its own side.
            BuySingleTapCommand = mobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            BuyDoubleTapCommand = mobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Buy), () => CanTrade(TradeSide.Buy), false);
            SellSingleTapCommand = mobileRelayCommandFactory.Create(() => TradeSingleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);
            SellDoubleTapCommand = mobileRelayCommandFactory.Create(() => TradeDoubleTap(TradeSide.Sell), () => CanTrade(TradeSide.Sell), false);

            // Status invalidation re-raises CanExecuteChanged on all four commands so their
            // enabled state is re-checked. Dispose removes this handler.
            _symbolStatusValueSource.Invalidated += RaiseCanExecuteChanged;
        }

        public IMobileCommand BuySingleTapCommand { get; }
        public IMobileCommand BuyDoubleTapCommand { get; }
        public IMobileCommand SellSingleTapCommand { get; }
        public IMobileCommand SellDoubleTapCommand { get; }
        public ISizeViewModelWithDescription SizeViewModel { get; }
        public ISymbolTradeQuotesViewModel QuotesViewModel { get; }
        public TradeSide TradeSide { get; }
        /// <summary>
        /// This fixed mode is handed to the confirmation service on every single tap that reaches
        /// it.
        /// </summary>
        public TapTradeMode TapTradeMode => TapTradeMode.WithConfirmation;

        private void RaiseCanExecuteChanged()
        {
            BuySingleTapCommand.RaiseCanExecuteChanged();
            BuyDoubleTapCommand.RaiseCanExecuteChanged();
            SellSingleTapCommand.RaiseCanExecuteChanged();
            SellDoubleTapCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reads the current symbol status on every query, so the result always reflects the latest
        /// value.
        /// </summary>
        private bool CanTrade(TradeSide tradeSide) => _symbolStatusValueSource.Value.IsMarketOrderCreationAllowed(tradeSide);

        private async void TradeSingleTap(TradeSide tradeSide)
        {
            // When this returns true the tap ends here and no order is sent.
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
        /// There is no activation check and no confirmation here. With quick trade enabled in
        /// double-tap mode the order goes out at once; in any other setting a double tap does
        /// nothing.
        /// </summary>
        private void TradeDoubleTap(TradeSide tradeSide)
        {
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode == QuickTradeMode.DoubleTap)
            {
                ExecuteTrade(tradeSide, _sizeContext.Value);
            }
        }

        private async Task<bool> ShouldExecuteSingleTap(TradeSide tradeSide, Size size)
        {
            // With quick trade on and mode SingleTap, this returns true with no prompt. With quick
            // trade on and any other mode except SingleTapWithConfirmation, such as DoubleTap, it
            // returns false and the single tap does nothing. With quick trade off, or with mode
            // SingleTapWithConfirmation, it falls through to the confirmation service.
            if (_quickTradeService.IsQuickTradeEnabled && _quickTradeService.Mode != QuickTradeMode.SingleTapWithConfirmation)
            {
                return _quickTradeService.Mode == QuickTradeMode.SingleTap;
            }

            // The service receives TapTradeMode and the tap's side and size. Its result passes
            // through HandleCancellationForValueTypeResult, because Dispose can cancel the token
            // while the prompt is awaited.
            return await _confirmationService.AskForConfirmationIfNeeded(TapTradeMode, tradeSide, size, _symbolContext.Value,
                _cancellationToken.PublicToken).HandleCancellationForValueTypeResult();
        }

        private void ExecuteTrade(TradeSide tradeSide, Size size)
        {
            // Every order from this panel is a market order that uses the Base VWAP mode and
            // carries the method name.
            var parameter = new MarketOrderParameter(_methodName, tradeSide, _symbolContext.Value, size, VwapCalculationMode.Base);
            // The command runs through the service's notification path, so the outcome is reported
            // there and not by this view model.
            _tradingCommandService.ExecuteCommandWithNotification(_tradeCommandFactory.CreateMarketOrderCommand(parameter));
        }

        public void Dispose()
        {
            // Unsubscribing first stops status changes from reaching commands that are about to be
            // disposed. Cancelling next ends any confirmation still awaited.
            _symbolStatusValueSource.Invalidated -= RaiseCanExecuteChanged;
            _cancellationToken.Cancel();
            BuySingleTapCommand.Dispose();
            BuyDoubleTapCommand.Dispose();
            SellSingleTapCommand.Dispose();
            SellDoubleTapCommand.Dispose();
            _symbolStatusValueSource.Dispose();
            _sizePersistenceService.Dispose();
            SizeViewModel.Dispose();
            QuotesViewModel.Dispose();
        }
    }
}
