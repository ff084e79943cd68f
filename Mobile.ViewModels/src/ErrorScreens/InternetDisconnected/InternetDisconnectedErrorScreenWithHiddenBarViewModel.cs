/*
 * A variant of the disconnected-internet screen with an empty title. WebViewErrorScreenService
 * picks it when ShowInternetDisconnectedErrorScreen gets no title.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.ErrorScreens.InternetDisconnected;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.ErrorScreens.InternetDisconnected
{
    [Export(typeof (IInternetDisconnectedErrorScreenWithHiddenBarViewModel), InstanceKind.Transient)]
    public class InternetDisconnectedErrorScreenWithHiddenBarViewModel : InternetDisconnectedErrorScreenViewModel, IInternetDisconnectedErrorScreenWithHiddenBarViewModel
    {
        /// <summary>
        /// Takes no title parameter, so the title-less factory in WebViewErrorScreenService only
        /// needs the completion source.
        /// </summary>
        public InternetDisconnectedErrorScreenWithHiddenBarViewModel(
            INavigationService navigationService,
            TaskCompletionSource<bool> shouldTryAgainTaskCompletionSource)
            : base(navigationService, shouldTryAgainTaskCompletionSource, string.Empty)
        {
        }
    }
}
