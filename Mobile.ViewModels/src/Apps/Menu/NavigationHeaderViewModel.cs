/*
 * Builds the menu header's child view models and commands once, in the constructor. These are a
 * linked-accounts selector over all accounts, the current CId details, and the open-account,
 * manage-accounts and troubleshooting commands. It also decides once, from the build's cross
 * broker type, whether the account-creation button is shown. Dispose releases all five created
 * objects.
 */
using Core.BrokerConfiguration;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.Current;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;
using Mobile.Domain.Application.Configuration;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// Registered under both the interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.AlwaysNew, typeof(INavigationHeaderViewModel), typeof(NavigationHeaderViewModel))]
    public class NavigationHeaderViewModel :
        ViewModel,
        INavigationHeaderViewModel
    {
        public NavigationHeaderViewModel(ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory,
            IFactory<ICurrentCIdDetailsViewModel> currentCIdDetailsViewModelFactory,
            IFactory<ITroubleshootingClickCommand> troubleshootingClickCommandFactory,
            IFactory<IOpenAccountPageCommand> openAccountPageCommandFactory,
            IBuildConfiguration configuration,
            INavigationCommandFactory navigationCommandFactory)
        {
            LinkedAccountsSelectorViewModel =
                linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);
            CurrentCIdDetailsViewModel = currentCIdDetailsViewModelFactory.Create();
            OpenAccountCommand = openAccountPageCommandFactory.Create();
            // A navigation command to the manage profile screen, created with a default parameter
            // value.
            ShowManageAccountsCommand = navigationCommandFactory.Create(typeof(ManageProfileViewModel), default);
            TroubleshootingClickCommand = troubleshootingClickCommandFactory.Create();
            // Fixed at construction and true only when CrossBrokerType is Default. The
            // configuration is not read again later.
            IsAccountCreationButtonVisible = configuration.CrossBrokerType == CrossBrokerType.Default;
        }

        public ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel
        {
            get;
        }

        public ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel
        {
            get;
        }

        public INavigationCommand ShowManageAccountsCommand
        {
            get;
        }

        public ITroubleshootingClickCommand TroubleshootingClickCommand
        {
            get;
        }

        public IOpenAccountPageCommand OpenAccountCommand
        {
            get;
        }

        public bool IsAccountCreationButtonVisible
        {
            get;
        }

        /// <summary>
        /// Each object disposed here was created by this instance's constructor, so the header owns
        /// all of them.
        /// </summary>
        public void Dispose()
        {
            ShowManageAccountsCommand.Dispose();
            OpenAccountCommand.Dispose();
            LinkedAccountsSelectorViewModel.Dispose();
            CurrentCIdDetailsViewModel.Dispose();
            TroubleshootingClickCommand.Dispose();
        }
    }
}
