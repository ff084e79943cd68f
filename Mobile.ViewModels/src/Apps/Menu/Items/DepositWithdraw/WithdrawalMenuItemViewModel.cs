/*
 * Withdrawal entry of the menu. It fixes the funds-management tab to Withdrawal and supplies the
 * withdraw title and icon. Visibility, the external-browser marker and the command are handled by
 * the shared base class.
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
    [Export(typeof (IWithdrawalMenuItemViewModel), InstanceKind.PerApplication)]
    public sealed class WithdrawalMenuItemViewModel : FundsManagementMenuItemViewModelBase, IWithdrawalMenuItemViewModel
    {
        /// <summary>
        /// An auto-property initializer, so the icon value is fixed when the object is created and
        /// never changes.
        /// </summary>
        public override MenuIconType? MenuIconType { get; } = Services.Navigation.MenuIconType.Withdrawal;

        /// <summary>
        /// Passes the Withdrawal tab to the base, which uses it to build both the command and the
        /// enabled-state value source.
        /// </summary>
        public WithdrawalMenuItemViewModel(IFactory<FundsManagementTabKind, IShowFundsManagementCommand> showFundsManagementCommandFactory,
                                           ICurrentCultureService currentCultureService,
                                           IBrokerConfigurationRepository brokerConfigurationRepository,
                                           IFactory<FundsManagementTabKind, ICurrentAccountFundsManagementEnabledValueSource> currentAccountFundsManagementEnabledValueSourceFactory,
                                           IDepositWithdrawalMenuTypeValueSource depositWithdrawalMenuTypeValueSource)
            : base(FundsManagementTabKind.Withdrawal, showFundsManagementCommandFactory, currentCultureService, brokerConfigurationRepository, currentAccountFundsManagementEnabledValueSourceFactory, depositWithdrawalMenuTypeValueSource)
        {
            ThreadAssert.IsMain();
        }

        /// <summary>
        /// The base's title field reads this on each refresh, including refreshes after culture
        /// changes.
        /// </summary>
        protected override string FundsManagementTitle
        {
            get { return FundsManagementStrings.WithdrawMenu; }
        }
    }
}
