/*
 * Defines the header that the menu view model exposes. It holds a linked-accounts selector, the
 * current-CId details view model, commands to manage accounts, open an account and handle a
 * troubleshooting click, and a flag that shows or hides the account-creation button.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Accounts.Current;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.TestTools.TroubleshootingClickCommand;

namespace Mobile.ViewModels.Apps.Menu
{
    public interface INavigationHeaderViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// All five view model and command members are annotated NotNull, so bindings can use them
        /// without null checks.
        /// </summary>
        [NotNull] ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
        [NotNull] ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }
        [NotNull] INavigationCommand ShowManageAccountsCommand { get; }
        [NotNull] ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
        [NotNull] IOpenAccountPageCommand OpenAccountCommand { get; }

        bool IsAccountCreationButtonVisible { get; }
    }
}
