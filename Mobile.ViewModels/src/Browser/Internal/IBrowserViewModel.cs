/*
 * Contract for a page that hosts a web view starting at InitialUrl and is typed as
 * connection-independent.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.WebView;

namespace Mobile.ViewModels.Browser.Internal
{
    public interface IBrowserViewModel : IWebViewContainer, IConnectionIndependentPageViewModel
    {
        public string InitialUrl { get; }
    }
}
