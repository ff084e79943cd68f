/*
 * Shows a tabbed page and its toolbar items. OnLayoutCreated makes the pager adapter and the
 * tab-strip adapter, which is given the pager and that adapter. CreateBindings then binds both
 * adapters to the view model, so it relies on them having been made first. OnLayoutDestroy
 * disposes both and clears the fields, and the next layout makes new ones. When the layout has a
 * toolbar list, each of its rows is a TabToolbarItemViewHolder bound to one toolbar item.
 */
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.TabLayout;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Widgets.Tabs
{
    /// <summary>A full-screen page of tabs: the page view model's tabs in a strip over a pager, its selected tab shown;
    /// where the layout has a toolbar list, the selected tab's toolbar items (a menu's items in its place).</summary>
    public abstract class BaseFullScreenTabbedFragment<TViewModel> : BaseFullScreenFragment<TViewModel>
        where TViewModel : class, ITabbedPageViewModel
    {
        private ViewPager2Adapter _viewPager2Adapter;
        private TabLayoutAdapter _tabLayoutAdapter;

        protected override int LayoutId => Resource.Layout.tabbed_page;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            var viewPager = FindViewById<ViewPager2>(Resource.Id.TabbedPage_Pager);
            // The pager adapter is made first because the tab-strip adapter takes it in its
            // constructor.
            _viewPager2Adapter = new ViewPager2Adapter(this, viewPager, false);
            _tabLayoutAdapter = new TabLayoutAdapter(FindViewById<TabLayout>(Resource.Id.TabbedPage_Tabs), viewPager, _viewPager2Adapter);
        }

        /// <summary>The tabs are bound before the selected tab, so the selection is found among them.</summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindProperty(_viewPager2Adapter, v => v.TabViewModels, vm => vm.TabViewModelCollection)
                      .BindProperty(_viewPager2Adapter, v => v.SelectedTabViewModel, vm => vm.SelectedTabViewModel)
                      .BindProperty(_tabLayoutAdapter, v => v.TabViewModels, vm => vm.TabViewModelCollection)
                      .BindVisibility(FindViewById<TabLayout>(Resource.Id.TabbedPage_Tabs), vm => vm.ShowTabBar);

            var toolbarItems = FindViewById<DecoratedRecyclerView>(Resource.Id.TabbedPage_ToolbarItems);
            // Layouts without a toolbar list skip its binding; the tabs and pager are bound either
            // way.
            if (toolbarItems != null)
            {
                toolbarItems.SetViewHolderCreator((itemView, context) => new TabToolbarItemViewHolder(itemView, context));
                // A menu is replaced by its own items and other items stay as they are. For
                // example, [A, Menu{B, C}, D] becomes [A, B, C, D], and the menu entry itself is
                // not listed. With no selected tab the list gets null.
                bindingSet.BindOneWayNullifyOnDispose(toolbarItems, (v, tab) => v.ItemsSource = tab?.TabToolbarItemViewModelCollection
                              .SelectMany(item => item is IToolbarMenuViewModel menu ? menu.MenuItems : new[] { item }).ToList(),
                          vm => vm.SelectedTabViewModel);
            }
        }

        protected override void OnLayoutDestroy()
        {
            // The tab-strip adapter holds the pager adapter, so it is disposed first. Clearing the
            // fields makes a second call a no-op.
            _tabLayoutAdapter?.Dispose();
            _tabLayoutAdapter = null;
            _viewPager2Adapter?.Dispose();
            _viewPager2Adapter = null;
            base.OnLayoutDestroy();
        }
    }

    /// <summary>A toolbar item: its title (its kind when it has none), shown while visible; a tap runs its command.</summary>
    public class TabToolbarItemViewHolder : BaseRecyclerViewHolder<IToolbarItemViewModel>
    {
        public TabToolbarItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IToolbarItemViewModel>, IToolbarItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var button = (Button)view;
            // A null or empty title shows the item's Kind. With no data context, DataContext?.
            // gives null text instead of throwing.
            bindingSet.BindOneWay(button, (v, title) => v.Text = string.IsNullOrEmpty(title) ? DataContext?.Kind.ToString() : title, vm => vm.Title)
                      .BindVisibility(button, vm => vm.IsVisible)
                      .BindClickAndEnability(button, vm => vm.Command);
        }
    }
}
