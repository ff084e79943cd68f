/*
 * Navigable page view model that exposes a title and an analytics screen identifier.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.AppleHiddenEmailPage
{
    public interface IAppleHiddenEmailPageViewModel : INavigatableViewModel
    {
        string Title { get; }
        string AnalyticScreenId { get; }
    }
}
