/*
 * Shows error screens for web views and lets callers await whether the user chose to try again.
 * Each method creates a bool completion source through the completion-source service. A non-empty
 * title selects the titled view model; otherwise the hidden-bar variant is created. The chosen
 * view model is pushed onto navigation, and the method awaits the source. The result is true after
 * try again and false when the screen is disposed some other way.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.TimeoutHelpers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ErrorScreens;
using Mobile.ViewModels.ErrorScreens.BrokerSiteIsNotAvailable;
using Mobile.ViewModels.ErrorScreens.InternetDisconnected;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Services.Error
{
    [Export(typeof(IWebViewErrorScreenService), InstanceKind.SingleInstance)]
    public class WebViewErrorScreenService : IWebViewErrorScreenService
    {
        /// <summary>
        /// There are four factories, one per screen and variant; only the titled ones take a string
        /// argument.
        /// </summary>
        private readonly IFactory<TaskCompletionSource<bool>, string, IInternetDisconnectedErrorScreenViewModel> _internetDisconnectedErrorScreenViewModelFactory;
        private readonly IFactory<TaskCompletionSource<bool>, IInternetDisconnectedErrorScreenWithHiddenBarViewModel> _internetDisconnectedErrorScreenViewModelWithHiddenBarFactory;
        private readonly IFactory<TaskCompletionSource<bool>, string, IBrokerSiteIsNotAvailableErrorScreenViewModel> _brokerSiteIsNotAvailableErrorScreenViewModelFactory;
        private readonly IFactory<TaskCompletionSource<bool>, IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel> _brokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModelFactory;
        private readonly INavigationService _navigationService;
        private readonly ITaskCompletionSourceService _taskCompletionSourceService;

        public WebViewErrorScreenService(
            IFactory<TaskCompletionSource<bool>, string, IInternetDisconnectedErrorScreenViewModel> internetDisconnectedErrorScreenViewModelFactory,
            IFactory<TaskCompletionSource<bool>, IInternetDisconnectedErrorScreenWithHiddenBarViewModel> internetDisconnectedErrorScreenViewModelWithHiddenBarFactory,
            IFactory<TaskCompletionSource<bool>, string, IBrokerSiteIsNotAvailableErrorScreenViewModel> brokerSiteIsNotAvailableErrorScreenViewModelFactory,
            IFactory<TaskCompletionSource<bool>, IBrokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModel> brokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModelFactory,
            INavigationService navigationService,
            ITaskCompletionSourceService taskCompletionSourceService)
        {
            _internetDisconnectedErrorScreenViewModelFactory = internetDisconnectedErrorScreenViewModelFactory;
            _internetDisconnectedErrorScreenViewModelWithHiddenBarFactory = internetDisconnectedErrorScreenViewModelWithHiddenBarFactory;
            _brokerSiteIsNotAvailableErrorScreenViewModelFactory = brokerSiteIsNotAvailableErrorScreenViewModelFactory;
            _brokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModelFactory = brokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModelFactory;
            _navigationService = navigationService;
            _taskCompletionSourceService = taskCompletionSourceService;
        }

        /// <summary>
        /// The default empty title leads to the hidden-bar screen. For example, a call with "Chart"
        /// shows the titled screen, and a call with no argument shows the screen with the hidden
        /// bar.
        /// </summary>
        public async Task<bool> ShowInternetDisconnectedErrorScreen(string title = "")
        {
            var taskCompletionSource = _taskCompletionSourceService.CreateSource<bool>();
            // Casting the hidden-bar result to the base screen interface gives both branches of
            // the conditional one common type.
            var vm = title.HasChars()
                         ? _internetDisconnectedErrorScreenViewModelFactory.Create(taskCompletionSource, title)
                         : (IInternetDisconnectedErrorScreenViewModel)_internetDisconnectedErrorScreenViewModelWithHiddenBarFactory.Create(taskCompletionSource);
            // Navigation takes an INavigatableViewModel, so the created screen must implement it
            // or the cast throws.
            _navigationService.Push((INavigatableViewModel)vm);
            // The returned task stays pending until the screen sets a result, either through try
            // again or through disposal.
            return await taskCompletionSource.Task;
        }

        public async Task<bool> ShowBrokerSiteIsNotAvailableErrorScreen(string title = "")
        {
            var taskCompletionSource = _taskCompletionSourceService.CreateSource<bool>();
            // Uses the same title rule as the internet screen: a non-empty title gets the titled
            // screen, and any other title gets the hidden-bar variant.
            var vm = title.HasChars() ? _brokerSiteIsNotAvailableErrorScreenViewModelFactory.Create(taskCompletionSource, title) : (IBrokerSiteIsNotAvailableErrorScreenViewModel)_brokerSiteIsNotAvailableErrorScreenWithHiddenBarViewModelFactory.Create(taskCompletionSource);
            _navigationService.Push((INavigatableViewModel)vm);
            // Returns true only when the user tapped try again on the broker screen.
            return await taskCompletionSource.Task;
        }
    }
}
