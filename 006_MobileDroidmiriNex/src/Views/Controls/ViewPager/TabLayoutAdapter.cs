using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.TabLayout;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// The tab strip over a pager: a tab per tab view model, titled by it; tapping a tab turns the pager to its
    /// page, and the tab of the pager's selected page is the selected tab.
    /// </summary>
    public sealed class TabLayoutAdapter : IDisposable
    {
        private readonly TabLayout _tabLayout;
        private readonly ViewPager2 _viewPager;
        private readonly ViewPager2Adapter _pagerAdapter;
        private IReadOnlyList<ITabViewModel> _tabViewModels;
        private bool _isRefreshing;

        public TabLayoutAdapter(TabLayout tabLayout, ViewPager2 viewPager, ViewPager2Adapter pagerAdapter)
        {
            _tabLayout = tabLayout;
            _viewPager = viewPager;
            _pagerAdapter = pagerAdapter;
            _tabLayout.TabSelected += OnTabSelected;
            _pagerAdapter.SelectedTabViewModelChanged += OnSelectedTabViewModelChanged;
        }

        public IReadOnlyList<ITabViewModel> TabViewModels
        {
            get => _tabViewModels;
            set
            {
                if (_tabViewModels is INotifyCollectionChanged oldCollection)
                {
                    oldCollection.CollectionChanged -= OnTabViewModelsChanged;
                }

                _tabViewModels = value;
                if (_tabViewModels is INotifyCollectionChanged newCollection)
                {
                    newCollection.CollectionChanged += OnTabViewModelsChanged;
                }

                Refresh();
            }
        }

        public void Dispose()
        {
            TabViewModels = null;
            _tabLayout.TabSelected -= OnTabSelected;
            _pagerAdapter.SelectedTabViewModelChanged -= OnSelectedTabViewModelChanged;
        }

        private void OnTabViewModelsChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        private void OnSelectedTabViewModelChanged(object sender, EventArgs e) => Refresh();

        /// <summary>The tabs again from the tab view models' titles, the pager's selected one selected.</summary>
        private void Refresh()
        {
            _isRefreshing = true;
            try
            {
                _tabLayout.RemoveAllTabs();
                var tabViewModels = _tabViewModels?.ToList() ?? new List<ITabViewModel>();
                foreach (var tabViewModel in tabViewModels)
                {
                    _tabLayout.AddTab(_tabLayout.NewTab().SetText(tabViewModel.Title), Equals(tabViewModel, _pagerAdapter.SelectedTabViewModel));
                }
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (!_isRefreshing)
            {
                _viewPager.SetCurrentItem(e.Tab.Position, false);
            }
        }
    }
}
