using Android.Views;
using AndroidX.ViewPager2.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.ViewPager;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Widgets.Tabs
{
    /// <summary>A full-screen page of tabs: the page view model's tabs in a pager, its selected tab shown.</summary>
    public abstract class BaseFullScreenTabbedFragment<TViewModel> : BaseFullScreenFragment<TViewModel>
        where TViewModel : class, ITabbedPageViewModel
    {
        private ViewPager2Adapter _viewPager2Adapter;

        protected override int LayoutId => Resource.Layout.tabbed_page;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            _viewPager2Adapter = new ViewPager2Adapter(RequireActivity(), FindViewById<ViewPager2>(Resource.Id.TabbedPage_Pager), false);
        }

        /// <summary>The tabs are bound before the selected tab, so the selection is found among them.</summary>
        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindProperty(_viewPager2Adapter, v => v.TabViewModels, vm => vm.TabViewModelCollection)
                      .BindProperty(_viewPager2Adapter, v => v.SelectedTabViewModel, vm => vm.SelectedTabViewModel);
        }

        protected override void OnLayoutDestroy()
        {
            _viewPager2Adapter?.Dispose();
            _viewPager2Adapter = null;
            base.OnLayoutDestroy();
        }
    }
}
