/*
 * Deposit entry of the menu. This thin subclass fixes the funds-management tab to Deposits and
 * supplies the deposit title and icon. Visibility, the external-browser marker and the command are
 * left to the shared base class.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Services.Navigation;
using FundsManagementStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Apps.Menu.Items.DepositWithdraw
{
    [Export(typeof (IDepositMenuItemViewModel), InstanceKind.PerApplication)]
    public sealed class DepositMenuItemViewModel : FundsManagementMenuItemViewModelBase, IDepositMenuItemViewModel
    {
        /// <summary>
        /// Every dependency is forwarded to the base, which creates the Deposits-specific command
        /// and enabled-state value source from the two factories.
        /// </summary>
        public DepositMenuItemViewModel(IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
                                        ICurrentCultureService currentCultureService,
                                        IBrokerConfigurationRepository brokerConfigurationRepository,
                                        IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource> currentAccountFundsManagementEnabledValueSourceFactory,
                                        IDepositWithdrawalMenuTypeValueSource depositWithdrawalMenuTypeValueSource)
            : base(FundsManagementTabKind.Deposits, showFundsManagementCommandFactory, currentCultureService, brokerConfigurationRepository, currentAccountFundsManagementEnabledValueSourceFactory, depositWithdrawalMenuTypeValueSource)
        {
            ThreadAssert.IsMain();
        }

        /// <summary>
        /// The base's title field reads this on each refresh, so a refresh picks up whatever the
        /// localized string returns at that moment.
        /// </summary>
        protected override string FundsManagementTitle
        {
            get { return FundsManagementStrings.DepositMenu; }
        }

        public override MenuIconType? MenuIconType
        {
            get { return Services.Navigation.MenuIconType.Deposit; }
        }
    }
}
