/*
 * Quick-trade main card contract that pairs a symbol trade header with a quick trade view model,
 * plus Activate and Deactivate calls and change notification.
 */
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main
{
    public interface ISymbolOverviewQuickTradeMainCardViewModel : ISymbolOverviewCardViewModel, INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get;  }
        ISymbolQuickTradeViewModel TradeViewModel { get; }

        void Activate();
        void Deactivate();
    }
}
