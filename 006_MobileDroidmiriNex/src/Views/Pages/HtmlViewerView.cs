using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Browser.HtmlViewer;

namespace Mobile.Droid.miriNex.Views.Pages
{
    /// <summary>An HTML page from the app (a message, terms): its title and the page in a web view.</summary>
    public class HtmlViewerView : BaseFullScreenFragment<HtmlViewerViewModel>
    {
        protected override int LayoutId => Resource.Layout.html_viewer;

        private TextView TitleText => FindViewById<TextView>(Resource.Id.HtmlViewer_TitleText);
        private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.HtmlViewer_WebView);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<HtmlViewerViewModel>, HtmlViewerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TitleText, vm => vm.Title)
                      .BindOneWay(WebView, (v, html) => v.LoadData(html ?? string.Empty, "text/html", "utf-8"), vm => vm.Html);
        }
    }
}
