/*
 * Reacts to a suspended broker by pushing one screen and then locking navigation. The build
 * configuration's cross-broker type decides which screen. The two listed types get the
 * platform-deactivated page, which is pushed by type. Every other type gets a dialog view model
 * built by the factory from a localized error title and message. The lock is set in both branches.
 */
using Core.BrokerConfiguration;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedMessageBox
{
    [Export(typeof(IBrokerIsSuspendedNotificationService))]
    public sealed class BrokerIsSuspendedNotificationService : IBrokerIsSuspendedNotificationService
    {
        private readonly IBrokerIsSuspendedDialogViewModelFactory _brokerIsSuspendedDialogViewModelFactory;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly INavigationService _navigationService;
        private readonly INavigationState _navigationState;

        public BrokerIsSuspendedNotificationService(IBuildConfiguration buildConfiguration, INavigationService navigationService, INavigationState navigationState, IBrokerIsSuspendedDialogViewModelFactory brokerIsSuspendedDialogViewModelFactory)
        {
            _buildConfiguration = buildConfiguration;
            _navigationService = navigationService;
            _navigationState = navigationState;
            _brokerIsSuspendedDialogViewModelFactory = brokerIsSuspendedDialogViewModelFactory;
        }

        public void ShowAndStopNavigation()
        {
            var crossBrokerType = _buildConfiguration.CrossBrokerType;
            // Only these two values take the page branch, and any other value falls to the dialog.
            if (crossBrokerType == CrossBrokerType.jalsaza ||
                crossBrokerType == CrossBrokerType.garbevex)
            {
                _navigationService.Push(typeof(PlatformDeactivatedViewModel));
            }
            else
            {
                _navigationService.Push(_brokerIsSuspendedDialogViewModelFactory.Create(MobileStrings.Error, MobileStrings.ErrorCode11_BrokerServiceIsInactive));
            }

            // The push in either branch is issued before the lock is set, and nothing here resets
            // IsLocked.
            _navigationState.IsLocked = true;
        }
    }
}
