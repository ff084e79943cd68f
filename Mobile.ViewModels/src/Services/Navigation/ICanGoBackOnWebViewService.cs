/*
 * A shared, settable flag telling whether the web view can go back.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    public interface ICanGoBackOnWebViewService
    {
        bool CanGoBack { get; set; }
    }
}
