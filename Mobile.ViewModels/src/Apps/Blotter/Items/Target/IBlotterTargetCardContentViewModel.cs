/*
 * Disposable card content for a target item. It holds a target trade view model, the story summary
 * and title, an image, the term, navigation commands for details and settings, and a settable
 * visible-area flag.
 */
using System;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands.Navigation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetCardContentViewModel : IDisposable
    {
        ITargetTradeViewModel TradeViewModel { get; }
        string StorySummary { get; }
        string StoryTitle { get; }
        IImageViewModel ImageViewModel { get; }
        string Term { get; }
        INavigationCommand ShowDetailsCommand { get; }
        INavigationCommand ShowSettingsCommand { get; }
        bool IsInVisibleArea { get; set; }
    }
}
