/*
 * Command that closes the main menu and navigates to the funds-management app on a given tab. It
 * is enabled only while the current broker configuration has funds management enabled, and it
 * re-announces its enabled state whenever that configuration changes. On each run, the singular
 * cancellation token provider cancels the previous navigation's token and hands a fresh one to the
 * navigation service.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Cancellation;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    [Export(typeof (IShowFundsManagementCommand), InstanceKind.PerApplication)]
    public sealed class ShowFundsManagementCommand : MobileCommandBase, IShowFundsManagementCommand
    {
        private readonly IDepositWithdrawalMenuTypeValueSource _depositWithdrawalMenuTypeValueSource;
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly IMainMenuVisibilityService _mainMenuVisibilityService;
        /// <summary>
        /// The tab supplied by the factory that created this command, for example Deposits or
        /// Withdrawal. It is copied into the navigation parameters on each run.
        /// </summary>
        private readonly FundsManagementTabKind _fundsManagementTabKind;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ISingularCancellationTokenProvider _singularCancellationTokenProvider;

        public ShowFundsManagementCommand(IDepositWithdrawalMenuTypeValueSource depositWithdrawalMenuTypeValueSource,
                                          IMultiAppNavigationService multiAppNavigationService,
                                          IMainMenuVisibilityService mainMenuVisibilityService,
                                          FundsManagementTabKind fundsManagementTabKind,
                                          IBrokerConfigurationRepository brokerConfigurationRepository,
                                          IFactory<ISingularCancellationTokenProvider> singularCancellationTokenProviderFactory)
            : base(isGlobalExecutor: true, canExecuteWithoutNetwork: false)
        {
            _depositWithdrawalMenuTypeValueSource = depositWithdrawalMenuTypeValueSource;
            _multiAppNavigationService = multiAppNavigationService;
            _mainMenuVisibilityService = mainMenuVisibilityService;
            _fundsManagementTabKind = fundsManagementTabKind;
            _brokerConfigurationRepository = brokerConfigurationRepository;
            // Created per command and disposed in Dispose.
            _singularCancellationTokenProvider = singularCancellationTokenProviderFactory.Create();

            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        private void OnCurrentBrokerConfigurationChanged()
        {
            RaiseCanExecuteChanged();
        }

        protected override void ExecuteForMainThread()
        {
            var depositWithdrawalMenuType = _depositWithdrawalMenuTypeValueSource.Value;
            var fundsManagementViewModelParameters = new FundsManagementViewModelParameters
            {
                DesiredTabKind = _fundsManagementTabKind
            };
            // The menu is closed before the switch, so it is already closed even when an
            // unrecognised menu type throws.
            _mainMenuVisibilityService.IsOpened = false;
            switch (depositWithdrawalMenuType)
            {
                // Both menu types lead to the same navigation call; nothing here chooses between
                // in-app and external-browser handling.
                case DepositWithdrawalMenuType.Default:
                case DepositWithdrawalMenuType.ExternalBrowser:
                    // CancelExistedAndCreateNew cancels the token of any earlier navigation from
                    // this command and supplies a new one for this call.
                    _multiAppNavigationService.NavigateTo(AppKind.FundsManagement, fundsManagementViewModelParameters, _singularCancellationTokenProvider.CancelExistedAndCreateNew());
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Read fresh on each query; OnCurrentBrokerConfigurationChanged raises CanExecuteChanged
        /// so bound controls ask again.
        /// </summary>
        protected override bool CanExecuteForMainThread()
        {
            return _brokerConfigurationRepository.CurrentBrokerConfiguration.IsFundsManagementEnabled;
        }

        /// <summary>
        /// Unsubscribes first, then runs the base cleanup, then disposes the owned token provider.
        /// </summary>
        public override void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            base.Dispose();
            _singularCancellationTokenProvider.Dispose();
        }
    }
}
