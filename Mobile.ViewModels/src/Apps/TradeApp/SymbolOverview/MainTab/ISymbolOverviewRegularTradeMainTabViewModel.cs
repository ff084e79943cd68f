/*
 * Regular-trade main tab contract: a symbol overview main tab with active-state callbacks that
 * exposes its regular-trade main card view model.
 */
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
using Mobile.ViewModels.Base.Tabs;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    public interface ISymbolOverviewRegularTradeMainTabViewModel : ISymbolOverviewMainTabViewModelBase, ITabViewModelWithActiveState, INotifyPropertyChanged
    {
        ISymbolOverviewRegularTradeMainCardViewModel SymbolOverviewMainCardViewModel { get; }
    }
}
