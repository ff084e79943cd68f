/*
 * Opens the privacy policy in a web view through one call with no arguments.
 */
namespace Mobile.ViewModels.CId.WebView
{
    public interface IPrivacyPolicyService
    {
        void ShowPrivacyPolicyWebView();
    }
}
