/*
 * A try-again error screen for a lost internet connection. The title comes from the caller. The
 * header, description and bullet list are fixed localized strings. The outcome goes through the
 * base's completion source: true when the user taps try again, and false when the screen is
 * disposed without that.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Error;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.ErrorScreens.InternetDisconnected
{
    [Export(typeof(IInternetDisconnectedErrorScreenViewModel), InstanceKind.Transient)]
    public class InternetDisconnectedErrorScreenViewModel : TryAgainErrorScreenViewModelBase, IInternetDisconnectedErrorScreenViewModel
    {
        public InternetDisconnectedErrorScreenViewModel(
            INavigationService navigationService,
            TaskCompletionSource<bool> shouldTryAgainTaskCompletionSource,
            string title) : base(navigationService, shouldTryAgainTaskCompletionSource)
        {
            Title = title;
        }

        /// <summary>
        /// Set once in the constructor; the hidden-bar variant passes an empty string.
        /// </summary>
        public override string Title { get; }
        public string Header => MobileStrings.NotConnectedToInternet;
        public string Description => MobileStrings.TryFollowingStepsColon;
        public string DescriptionBulletList => MobileStrings.TryFollowingStepsBulletList;
        public string TryAgainButtonText => MobileStrings.TryAgain;
        public override string AnalyticScreenId => "InternetDisconnectedErrorScreen";
    }
}
