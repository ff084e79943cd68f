/*
 * Bonuses tab that lists bonus view models in a UI-thread collection, shows a loading status and
 * embeds the bonuses page summary.
 */
using System.ComponentModel;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public interface IMainBonusesTabViewModel : ITabViewModel, INotifyPropertyChanged, IAnalyticIdProvider, ITitleProvider
    {
        /// <summary>
        /// This is typed as the concrete UIThreadCollection, not the IUIThreadCollection interface
        /// that the menu and charts tab use.
        /// </summary>
        UIThreadCollection<IBonusViewModel> Items { get; }
        ILoadingStatusViewModel LoadingStatusViewModel { get; }
        IBonusesPageViewModel BonusesPageViewModel { get; }
    }
}
