/*
 * Live funds management tab that shows a non-null funds management URL in a web view container and
 * exposes a loading flag.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.WebView;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public interface IFundsManagementLiveViewModel : ITabViewModel, IWebViewContainer
    {
        bool IsLoading { get; }
        [NotNull] string FundsManagementUrl { get; }
    }
}
