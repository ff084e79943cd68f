/*
 * Favorites tab of the strategy provider list. Items live in a UI-thread collection, with loading
 * and no-results flags, a search view model, a card-or-list layout flag, and toolbar, title and
 * badge notifications from its base interfaces.
 */
using System;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List
{
    public interface IFavoriteStrategyProvidersTabViewModel : ITabViewModel, INotifyToolbarItemsChanged, IDisposable, ITitleAndBadgeProvider
    {
        [NotNull] UIThreadCollection<IStrategyProviderListItemViewModel> StrategyProviders { get; }
        bool IsLoading { get; }
        [NotNull] IStrategyProvidersTabSearchViewModel SearchViewModel { get; }
        bool IsViewModeUseCard { get; }
        bool IsNoStrategiesFoundTextVisible { get; }
    }
}
