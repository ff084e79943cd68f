/*
 * Ties a ViewPager2 to a list of tab view models. The pager reports page changes through
 * PageChangeCallback, and the fragment for the selected view model is added into the pager's own
 * view id by a fragment transaction. Selection goes both ways through Select. A page change
 * selects the view model at that position. Setting SelectedTabViewModel moves the pager and then
 * selects, and Select ignores a repeat. Each real change replaces the shown fragment and raises
 * SelectedTabViewModelChanged, which TabLayoutAdapter listens to. Dispose unregisters the callback
 * and removes the fragment.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using AndroidX.Fragment.App;
using AndroidX.ViewPager2.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager
{
    /// <summary>
    /// Shows tab view models as pages of a pager: the selected one as the tab fragment that shows its
    /// view model, put into the pager by the activity's fragment manager, or by the child fragment manager
    /// of the fragment that holds the pager. The selection follows the pager's page changes and the other
    /// way round.
    /// </summary>
    public sealed class ViewPager2Adapter : IDisposable
    {
        private readonly FragmentManager _fragmentManager;
        private readonly ViewPager2 _viewPager;
        /// <summary>
        /// Used only when SelectedTabViewModel is set. Page moves made after a list change are
        /// never animated.
        /// </summary>
        private readonly bool _smoothScroll;
        private readonly PageChangeCallback _pageChangeCallback;
        private IReadOnlyList<ITabViewModel> _tabViewModels;
        private ITabViewModel _selectedTabViewModel;
        /// <summary>
        /// The fragment added by the last ShowFragment, or null when none is shown. The next
        /// transaction removes this one.
        /// </summary>
        private Fragment _shownFragment;

        public ViewPager2Adapter(FragmentActivity activity, ViewPager2 viewPager, bool smoothScroll)
            : this(activity.SupportFragmentManager, viewPager, smoothScroll)
        {
        }

        public ViewPager2Adapter(Fragment fragment, ViewPager2 viewPager, bool smoothScroll)
            : this(fragment.ChildFragmentManager, viewPager, smoothScroll)
        {
        }

        private ViewPager2Adapter(FragmentManager fragmentManager, ViewPager2 viewPager, bool smoothScroll)
        {
            _fragmentManager = fragmentManager;
            _viewPager = viewPager;
            _smoothScroll = smoothScroll;
            _pageChangeCallback = new PageChangeCallback(this);
            // Unregistered in Dispose. Until then the pager holds this callback and, through it,
            // this adapter.
            _viewPager.RegisterOnPageChangeCallback(_pageChangeCallback);
        }

        public event EventHandler SelectedTabViewModelChanged;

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

                // Called with null arguments so the selected page is applied again against the new
                // list.
                OnTabViewModelsChanged(null, null);
            }
        }

        public ITabViewModel SelectedTabViewModel
        {
            get => _selectedTabViewModel;
            set
            {
                // Example: with tabs [A, B, C], setting B moves the pager to 1. That can also
                // reach Select(B) through the page callback, and the Select call below then
                // returns early. A value not in the list leaves the pager where it is, but it is
                // still selected and shown.
                var position = IndexOf(value);
                if (position >= 0)
                {
                    _viewPager.SetCurrentItem(position, _smoothScroll);
                }

                Select(value);
            }
        }

        public void Dispose()
        {
            _viewPager.UnregisterOnPageChangeCallback(_pageChangeCallback);
            if (_tabViewModels is INotifyCollectionChanged collection)
            {
                collection.CollectionChanged -= OnTabViewModelsChanged;
            }

            ShowFragment(null);
        }

        private int IndexOf(ITabViewModel tabViewModel)
        {
            if (_tabViewModels == null || tabViewModel == null)
            {
                return -1;
            }

            for (var i = 0; i < _tabViewModels.Count; i++)
            {
                // Uses Equals rather than ==, so a view model type that overrides Equals is
                // matched by value.
                if (Equals(_tabViewModels[i], tabViewModel))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>A changed list keeps the selected page when it is still there; else the view model's selection, which
        /// follows its tabs, is awaited (the pager's page taken here would be written back over it).</summary>
        private void OnTabViewModelsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IndexOf(_selectedTabViewModel) >= 0)
            {
                _viewPager.SetCurrentItem(IndexOf(_selectedTabViewModel), false);
            }
        }

        private void OnPageSelected(int position)
        {
            // An out-of-range position, or no list at all, selects null, and that removes the
            // shown fragment.
            Select(_tabViewModels != null && position >= 0 && position < _tabViewModels.Count ? _tabViewModels[position] : null);
        }

        private void Select(ITabViewModel tabViewModel)
        {
            // Skips a repeat: the same view model with a fragment already shown, or null while
            // null is already selected. The same view model with no fragment shown, as after
            // Dispose, passes through and gets a new fragment.
            if (Equals(_selectedTabViewModel, tabViewModel) && (_shownFragment != null || tabViewModel == null))
            {
                return;
            }

            _selectedTabViewModel = tabViewModel;
            // A new fragment is made on every change. The previous one is removed, not kept for a
            // return to its page.
            ShowFragment(tabViewModel == null ? null : CreateFragment(tabViewModel));
            // Raised after the fragment swap has been queued, so handlers read the new
            // SelectedTabViewModel.
            SelectedTabViewModelChanged?.Invoke(this, EventArgs.Empty);
        }

        private static Fragment CreateFragment(ITabViewModel tabViewModel)
        {
            // The fragment type is whatever FragmentTypes.Find gives for TabFragment<> and the
            // view model's runtime type. Activator needs a public parameterless constructor on it,
            // and the cast below throws unless the type implements IMvxBindingContextOwner.
            var fragment = (Fragment)Activator.CreateInstance(FragmentTypes.Find(typeof(TabFragment<>), tabViewModel.GetType()));
            ((IMvxBindingContextOwner)fragment).BindingContext.DataContext = tabViewModel;
            return fragment;
        }

        private void ShowFragment(Fragment fragment)
        {
            // One transaction removes the old fragment and adds the new one into the pager's id,
            // so both take effect together. Commit schedules the transaction rather than running
            // it at once.
            var transaction = _fragmentManager.BeginTransaction();
            if (_shownFragment != null)
            {
                transaction.Remove(_shownFragment);
            }

            if (fragment != null)
            {
                transaction.Add(_viewPager.Id, fragment);
            }

            // Updated before the commit, so a call made before the transaction runs removes this
            // fragment and not the earlier one.
            _shownFragment = fragment;
            transaction.Commit();
        }

        private sealed class PageChangeCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly ViewPager2Adapter _adapter;

            public PageChangeCallback(ViewPager2Adapter adapter)
            {
                _adapter = adapter;
            }

            public override void OnPageSelected(int position) => _adapter.OnPageSelected(position);
        }
    }
}
