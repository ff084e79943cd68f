/*
 * Closes a follower screen when its follower data no longer supports it or when the trading
 * account switches. The constructor subscribes to account switches and follower updates, then runs
 * the check once, so a screen opened on stale data closes at once; Dispose removes both handlers.
 * The closing rule comes from the settings value set for each instance.
 */
using System;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen
{
    public class AutoCloseFollowerScreenService : IAutoCloseFollowerScreenService
    {
        private readonly ITradingAccountSwitchedEventSource _accountSwitchedEventSource;
        private readonly AutoCloseFollowerScreenSettings _autoCloseFollowerScreenSettings;
        private readonly IRepositoryItemProvider<Domain.Copy.Followers.IFollower> _followerProvider;
        private readonly INavigationService _navigationService;
        private readonly INavigatableViewModel _screenViewModel;

        public AutoCloseFollowerScreenService(INavigatableViewModel screenViewModel,
            IRepositoryItemProvider<Domain.Copy.Followers.IFollower> repositoryItemProvider,
            INavigationService navigationService,
            AutoCloseFollowerScreenSettings autoCloseFollowerScreenSettings,
            ITradingAccountSwitchedEventSource accountSwitchedEventSource)
        {
            // Construction and Dispose both assert the main thread, which keeps subscribing and
            // unsubscribing on one thread.
            ThreadAssert.IsMain();

            _screenViewModel = screenViewModel;
            _followerProvider = repositoryItemProvider;
            _navigationService = navigationService;
            _autoCloseFollowerScreenSettings = autoCloseFollowerScreenSettings;
            _accountSwitchedEventSource = accountSwitchedEventSource;

            _accountSwitchedEventSource.AccountSwitched += OnAccountSwitched;
            _followerProvider.ItemUpdatedOrReplaced += CloseScreenIfNeeded;
            CloseScreenIfNeeded();
        }

        private void OnAccountSwitched()
        {
            // Any account switch closes the screen, whatever the settings.
            _navigationService.TryDisposeAndClose(_screenViewModel);
        }

        private void CloseScreenIfNeeded()
        {
            // Until the provider is ready, a null Item is not treated as a missing follower, so no
            // decision is made.
            if (!_followerProvider.IsReady) return;

            switch (_autoCloseFollowerScreenSettings)
            {
                case AutoCloseFollowerScreenSettings.CloseIfFollowerIsMissing:
                    if (_followerProvider.Item == null)
                    {
                        _navigationService.TryDisposeAndClose(_screenViewModel);
                        return;
                    }

                    break;
                case AutoCloseFollowerScreenSettings.CloseIfFollowerAndStrategyProviderDetailsIsMissing:

                    // A strategy provider in StrategyArchived status also closes the screen, in
                    // addition to a missing follower.
                    if (_followerProvider.Item == null || _followerProvider.Item?.StrategyProvider.Status ==
                        StrategyProviderStatus.StrategyArchived)
                    {
                        _navigationService.TryDisposeAndClose(_screenViewModel);
                        return;
                    }

                    break;
                default:
                    // Any other settings value throws, including when the check runs inside the
                    // constructor.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            // Unsubscribing means the provider and the event source no longer call into this
            // service after disposal.
            _followerProvider.ItemUpdatedOrReplaced -= CloseScreenIfNeeded;
            _accountSwitchedEventSource.AccountSwitched -= OnAccountSwitched;
        }
    }
}
