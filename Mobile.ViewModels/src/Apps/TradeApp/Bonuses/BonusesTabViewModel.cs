/*
 * Backs the bonuses tab, which holds a list of bonus transaction view models, a loading status, a
 * bonus summary page and toolbar items. The constructor builds each of these from injected
 * factories. Repository items become view models through a collection sorted by CompareDate, which
 * is exposed for the UI thread. Dispose releases each of those four children.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Bonuses;
using Mobile.Domain.Repositories;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    [Export(InstanceKind.NewInstanceOnEachCall, typeof(IMainBonusesTabViewModel), typeof(BonusesTabViewModel))]
    public class BonusesTabViewModel : ViewModel, IMainBonusesTabViewModel
    {
        private readonly IBonusesTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;

        public BonusesTabViewModel(IBonusTransactionRepository bonusTransactionRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IBonusViewModelFactory bonusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IBonusesPageViewModel> bonusesPageViewModelFactory,
            IFactory<IBonusesTabViewModelToolbarItemsProvider> bonusesTabViewModelToolbarItemsProvider)
        {
            // The loading status is driven by the same repository whose items fill the list.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(bonusTransactionRepository);
            BonusesPageViewModel = bonusesPageViewModelFactory.Create();
            _tabToolbarItemsProvider = bonusesTabViewModelToolbarItemsProvider.Create();
            var sortedViewModelCollection = viewModelCollectionFactory.CreateSorted(bonusTransactionRepository.Items,
                bonusTransaction => bonusViewModelFactory.Create(bonusTransaction),
                new ItemsRelayComparer<IBonusViewModel>(CompareDate)
            );
            // The sorted collection is wrapped for UI-thread consumption, and the wrapper is what
            // Dispose later releases.
            Items = sortedViewModelCollection.AsUIThreadCollection();
        }

        public IBonusesPageViewModel BonusesPageViewModel { get; }

        public string Title => MobileStrings.Bonuses;
        public string AnalyticScreenId => "Bonuses";

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public UIThreadCollection<IBonusViewModel> Items { get; }

        public string? TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection => _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        /// <summary>
        /// Orders items by the date each bonus view model carries. An item without a date compares
        /// lower than one with a date, so undated entries sort ahead of dated ones. Two undated
        /// items compare equal. Two dated items compare by DateTime, so an earlier date compares
        /// lower than a later one.
        /// </summary>
        private int CompareDate(IBonusViewModel first, IBonusViewModel second)
        {
            DateTime? firstDate = first.Date.Value;
            DateTime? secondDate = second.Date.Value;

            if (!firstDate.HasValue && !secondDate.HasValue)
                return 0;
            if (firstDate.HasValue && !secondDate.HasValue)
                return 1;
            if (!firstDate.HasValue)
                return -1;

            return firstDate.Value.CompareTo(secondDate.Value);
        }

        /// <summary>
        /// Disposes only the children created in the constructor. The injected repository and
        /// factories are left alone.
        /// </summary>
        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            Items.Dispose();
            BonusesPageViewModel.Dispose();
            _tabToolbarItemsProvider.Dispose();
        }
    }
}
