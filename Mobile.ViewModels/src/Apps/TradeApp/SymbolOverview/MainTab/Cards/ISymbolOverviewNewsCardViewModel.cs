/*
 * News card contract: a visibility flag, the main news item view model, and commands for more
 * events and for showing details.
 */
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Symbols.Info;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewNewsCardViewModel : ISymbolOverviewCardViewModel
    {
        bool IsVisible { get; }

        INewsInfoViewModel MainNewsInfoViewModel { get; }

        IMobileCommand MoreEventsCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
