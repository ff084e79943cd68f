/*
 * Declares the autochartist card of the symbol overview. It exposes a list of time frames to
 * choose from and the autochartist view model currently shown, plus the last one that finished
 * loading. It also provides commands to move between autochartists and a trade view model.
 */
using Mobile.Domain.TrendBars;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Symbols.Info;
using Core.Binding.Core;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface ISymbolOverviewAutochartistsCardViewModel : ISymbolOverviewCardViewModel
    {
        TimeFrame? TimeFrame { get; }
        IUIThreadCollection<IAutochartistTimeFrameViewModel> TimeFrames { get; }

        bool IsVisible { get; }
        bool IsLoadingAutochartistImage { get; }
        bool AreMultipleChartScreensPresented { get; }

        IAutochartistViewModel AutochartistViewModel { get; }
        IAutochartistViewModel LastFullyLoadedAutochartistViewModel { get; }
        string SelectedAutochartistAndCountString { get; }

        IMobileCommand NextAutochartistCommand { get; }
        IMobileCommand PreviousAutochartistCommand { get; }
        IMobileCommand ShowDetailsCommand { get; }

        IBlotterTradeViewModel TradeViewModel { get; }

        event Action TimeFrameChanged;

        /// <summary>
        /// TimeFrame is nullable, but this method takes a non-null value, so callers cannot clear
        /// the selection through it.
        /// </summary>
        void SwitchTimeFrame(TimeFrame timeFrame);
    }
}
