/*
 * Regular-trade main card contract that pairs a symbol trade header with a regular trade view
 * model, plus Activate and Deactivate calls and change notification.
 */
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public interface ISymbolOverviewRegularTradeMainCardViewModel : ISymbolOverviewCardViewModel, INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }
        ISymbolRegularTradeViewModel TradeViewModel { get; }

        void Activate();
        void Deactivate();
    }
}
