/*
 * Filtered strategy provider tab: it shows items in a UI-thread collection with a loading status,
 * search and a card-or-list layout, and pages further results through ShowMoreCommand and a
 * footer.
 */
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IFilteredStrategyProvidersTabViewModel : ITabViewModel, INotifyToolbarItemsChanged, IDisposable
    {
        [NotNull] IMobileCommand ShowMoreCommand { get; }
        /// <summary>
        /// The footer may be null; IsFooterVisible is a separate flag for whether it is shown.
        /// </summary>
        [CanBeNull] IStrategyProvidersTabFooterViewModel FooterViewModel { get; }
        bool IsFooterVisible { get; }

        [NotNull] UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        [NotNull] ILoadingStatusViewModel LoadingStatusViewModel { get; }
        [NotNull] IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        bool IsViewModeUseCard { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
    }
}
