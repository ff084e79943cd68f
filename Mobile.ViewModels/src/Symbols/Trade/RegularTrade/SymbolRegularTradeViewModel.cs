/*
 * Backs the regular trade panel for one symbol. It holds the symbol info child view model and Buy
 * and Sell commands that open the order creation screen on its market tab for the chosen side.
 * Both commands are enabled only while the symbol's status does not mark it disabled, and the
 * status source's Invalidated event makes them re-query that. Pressing either command first raises
 * the trade button click event and then pushes the create-order screen. Dispose releases the
 * status source, both commands and the info view model.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Status;
using Mobile.ViewModels.Symbols.Trade.TradeButtons;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Symbols.Trade.RegularTrade
{
    [Export(InstanceKind.PerSymbol, typeof(ISymbolRegularTradeViewModel))]
    public class SymbolRegularTradeViewModel : ViewModel, ISymbolRegularTradeViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;
        private readonly ITradeButtonEventSource _tradeButtonEventSource;

        public SymbolRegularTradeViewModel(
            ISymbolContext symbolContext,
            ITradeButtonEventSource tradeButtonEventSource,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService,
            IFactory<ISymbolContext, ISymbolInfoContextViewModel> symbolInfoContextViewModelFactory,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusContextValueSourceFactory)
        {
            _symbolContext = symbolContext;
            SymbolInfoViewModel = symbolInfoContextViewModelFactory.Create(_symbolContext);
            _navigationService = navigationService;
            _tradeButtonEventSource = tradeButtonEventSource;
            _symbolStatusValueSource = symbolStatusContextValueSourceFactory.Create(_symbolContext);
            // Both commands share CanBuyOrSell, so a disabled symbol blocks buying and selling at
            // once.
            BuyCommand = navigationCommandFactory.Create(() => ShowCreateOrderViewModel(TradeSide.Buy), CanBuyOrSell);
            SellCommand = navigationCommandFactory.Create(() => ShowCreateOrderViewModel(TradeSide.Sell), CanBuyOrSell);
            _symbolStatusValueSource.Invalidated += OnSymbolStatusValueSourceInvalidated;
        }

        public IMobileCommand BuyCommand { get; }

        public IMobileCommand SellCommand { get; }

        public ISymbolInfoContextViewModel SymbolInfoViewModel { get; }

        /// <summary>
        /// Invalidation carries no details, so both commands are told to re-evaluate CanBuyOrSell
        /// whenever the status may have changed.
        /// </summary>
        private void OnSymbolStatusValueSourceInvalidated()
        {
            BuyCommand.RaiseCanExecuteChanged();
            SellCommand.RaiseCanExecuteChanged();
        }

        private bool CanBuyOrSell() => !_symbolStatusValueSource.Value.SymbolState.IsSymbolDisabled();

        private void ShowCreateOrderViewModel(TradeSide tradeSide)
        {
            // Raised before navigating, so listeners hear about the click before the create-order
            // screen is pushed.
            _tradeButtonEventSource.RaiseClicked();
            var parameters = new CreateOrderViewModelParameters
            {
                TradeSide = tradeSide,
                SymbolName = _symbolContext.Value.Name,
                DesiredTabKind = CreateOrderTabKind.Market
            };
            _navigationService.Push(typeof(CreateOrderViewModel), parameters);
        }

        public void Dispose()
        {
            // Detach before disposing the status source, which this view model created through its
            // factory and therefore owns.
            _symbolStatusValueSource.Invalidated -= OnSymbolStatusValueSourceInvalidated;
            _symbolStatusValueSource.Dispose();
            BuyCommand.Dispose();
            SellCommand.Dispose();
            SymbolInfoViewModel.Dispose();
        }
    }
}
