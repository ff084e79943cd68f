using System.Threading.Tasks;

namespace Mobile.ViewModels.CId.WebView
{

    /// <summary>
     /// Provides dialog to entire OAuth flow
     /// </summary>
    public interface IOAuthErrorDialogService
    {
        /// <summary>
        /// Nested in the interface, so callers write IOAuthErrorDialogService.AfterError.
        /// </summary>
        enum AfterError
        {
            CloseApp,
            RetryAndCloseApp,
            OkLoginAgain,
            GoBack
        }

        Task ShowSomethingWrong(AfterError afterError);
    }
}
