using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Browser.Internal;

namespace Mobile.Droid.miriNex.Views.Pages
{
    /// <summary>
    /// The in-app browser: a web view on the page's address. Its client shows the no-internet and site-down
    /// pages when the page does not load.
    /// </summary>
    public class BrowserView : BaseFullScreenFragment<IBrowserViewModel>
    {
        private readonly CommonWebViewClient _webViewClient = new CommonWebViewClient();

        protected override int LayoutId => Resource.Layout.browser_page;

        private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.Browser_WebView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            WebView.Settings.JavaScriptEnabled = true;
            WebView.SetWebViewClient(_webViewClient);
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IBrowserViewModel>, IBrowserViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindUrl(WebView, vm => vm.InitialUrl);
        }
    }
}
