/*
 * Keeps a TabLayout in step with a ViewPager2Adapter and its pager. Whenever the tab view model
 * list or the pager adapter's selection changes, Refresh removes every tab and builds them again
 * in list order, so a tab's position is always its view model's index. A tap moves the pager. The
 * pager's page change reaches the pager adapter, and its SelectedTabViewModelChanged brings the
 * rebuild. _isRefreshing stops the selections made during that rebuild from moving the pager
 * again. Each view model that offers a badge is watched, so its badge changes without a rebuild.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.TabLayout;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// The tab strip over a pager: a tab per tab view model, titled by it, with the badge of one that has a badge text;
    /// tapping a tab turns the pager to its page, and the tab of the pager's selected page is the selected tab.
    /// </summary>
    public sealed class TabLayoutAdapter : IDisposable
    {
        private readonly TabLayout _tabLayout;
        private readonly ViewPager2 _viewPager;
        private readonly ViewPager2Adapter _pagerAdapter;
        /// <summary>
        /// Every view model that has a PropertyChanged handler from this class. They are kept so
        /// Refresh and Dispose can detach each one before attaching again, which leaves no handler
        /// behind.
        /// </summary>
        private readonly List<INotifyPropertyChanged> _badgeProviders = new List<INotifyPropertyChanged>();
        private IReadOnlyList<ITabViewModel> _tabViewModels;
        /// <summary>
        /// True only while Refresh runs. OnTabSelected ignores tab selections while it is set.
        /// </summary>
        private bool _isRefreshing;

        public TabLayoutAdapter(TabLayout tabLayout, ViewPager2 viewPager, ViewPager2Adapter pagerAdapter)
        {
            _tabLayout = tabLayout;
            _viewPager = viewPager;
            _pagerAdapter = pagerAdapter;
            // Both handlers are removed in Dispose. Until then the tab layout and the pager
            // adapter hold this instance through them.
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

                // Rebuilds on every set, even when the same list is set again. A null list leaves
                // no tabs.
                Refresh();
            }
        }

        public void Dispose()
        {
            // Setting null detaches the collection handler, and the Refresh it runs removes all
            // tabs and every badge handler.
            TabViewModels = null;
            _tabLayout.TabSelected -= OnTabSelected;
            _pagerAdapter.SelectedTabViewModelChanged -= OnSelectedTabViewModelChanged;
        }

        private void OnTabViewModelsChanged(object sender, NotifyCollectionChangedEventArgs e) => Refresh();

        private void OnSelectedTabViewModelChanged(object sender, EventArgs e) => Refresh();

        /// <summary>The tabs again from the tab view models' titles and badges, the pager's selected one selected.</summary>
        private void Refresh()
        {
            _isRefreshing = true;
            try
            {
                _tabLayout.RemoveAllTabs();
                // Old tabs and badge handlers are removed first. A view model dropped from the
                // list then keeps no handler, and one still in it ends up with exactly one.
                _badgeProviders.ForEach(provider => provider.PropertyChanged -= OnTabViewModelPropertyChanged);
                _badgeProviders.Clear();
                // Works on a snapshot of the list. A null list builds no tabs.
                var tabViewModels = _tabViewModels?.ToList() ?? new List<ITabViewModel>();
                foreach (var tabViewModel in tabViewModels)
                {
                    var tab = _tabLayout.NewTab().SetText(tabViewModel.Title);
                    // The tab is added already selected when its view model equals the pager
                    // adapter's selection. That selection raises TabSelected, and _isRefreshing
                    // makes it harmless.
                    _tabLayout.AddTab(tab, Equals(tabViewModel, _pagerAdapter.SelectedTabViewModel));
                    ShowBadge(tab, tabViewModel);
                    if (tabViewModel is ITitleAndBadgeProvider and INotifyPropertyChanged provider)
                    {
                        provider.PropertyChanged += OnTabViewModelPropertyChanged;
                        _badgeProviders.Add(provider);
                    }
                }
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        private void OnTabViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null property name means every property changed, so it counts as a
            // BadgeText change. Title changes are not handled here; titles are set only in
            // Refresh.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(ITitleAndBadgeProvider.BadgeText))
            {
                var tabViewModel = (ITabViewModel)sender;
                // Tab positions match list indexes because Refresh adds tabs in list order. A view
                // model no longer in the list, or a null list, gives -1. GetTabAt returns null for
                // that, so nothing changes.
                var tab = _tabLayout.GetTabAt(_tabViewModels?.ToList().IndexOf(tabViewModel) ?? -1);
                if (tab != null)
                {
                    ShowBadge(tab, tabViewModel);
                }
            }
        }

        /// <summary>The badge text on the tab; no badge while it is empty.</summary>
        private static void ShowBadge(TabLayout.Tab tab, ITabViewModel tabViewModel)
        {
            // Null and empty badge text both go to the else branch.
            if (tabViewModel is ITitleAndBadgeProvider { BadgeText: { Length: > 0 } badgeText })
            {
                tab.OrCreateBadge.Text = badgeText;
            }
            else
            {
                tab.RemoveBadge();
            }
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (!_isRefreshing)
            {
                // Moves without animation. The pager's page change callback then moves the pager
                // adapter's selection, and that rebuilds these tabs.
                _viewPager.SetCurrentItem(e.Tab.Position, false);
            }
        }
    }
}
