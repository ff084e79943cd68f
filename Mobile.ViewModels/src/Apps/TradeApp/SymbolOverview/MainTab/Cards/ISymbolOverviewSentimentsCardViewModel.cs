/*
 * Sentiment card contract with buy and sell percentages as integers, plus a placement enum that
 * chooses whether the card is hidden, shown under quick trade or shown under the chart.
 */
using Mobile.ViewModels.Symbols.Info;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public enum SymbolSentimentVisibility
    {
        Gone = 0,
        VisibleUnderQuickTrade = 1,
        VisibleUnderChart = 2,
    }

    public interface ISymbolOverviewSentimentsCardViewModel : ISymbolOverviewCardViewModel, INotifyPropertyChanged
    {
        int BuyPercentage { get; }
        int SellPercentage { get; }

        SymbolSentimentVisibility Visibility { get; }
    }
}
