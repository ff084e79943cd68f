/*
 * Builds one selectable copy-investment row for a follower. The constructor finds the copy account
 * that the checking service treats as the follower's parent and wraps it in a selector item view
 * model. It also builds the row caption from the follower's trader login and creates a click
 * command. Clicking hands this follower to the shared selection context, which is how the dialog
 * learns which investment was chosen. Dispose releases the wrapped account view model and the
 * command.
 */
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using System;
using System.Linq;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.Request, typeof(ISelectInvestmentAccountViewModel))]
    public sealed class SelectInvestmentAccountViewModel : ViewModel, ISelectInvestmentAccountViewModel
    {
        private readonly IFollower _follower;
        private readonly ISelectInvestmentContext _selectInvestmentContext;

        public SelectInvestmentAccountViewModel(
            IFollower follower,
            ISelectInvestmentContext selectInvestmentContext,
            ICopyAccountsRepository copyAccountsRepository,
            IParentAccountCheckingService parentAccountCheckingService,
            IFactory<ICIdTraderAccount, IParentAccountSelectorItemViewModel> parentAccountSelectorItemViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _follower = follower;
            _selectInvestmentContext = selectInvestmentContext;

            // First throws InvalidOperationException when no copy account passes the parent check,
            // so the repository must already hold the follower's parent account when this row is
            // built.
            ICIdTraderAccount copyTradingCidTraderAccount = copyAccountsRepository.Accounts.First(a => parentAccountCheckingService.CheckIfAccountIsParentForFollower(a, follower));

            AccountViewModel = parentAccountSelectorItemViewModelFactory.Create(copyTradingCidTraderAccount);
            CopyTradingAccountText = $"{MobileStrings.CopyTradingAccount} - {follower.TraderLogin}";

            ClickCommand = mobileRelayCommandFactory.Create(Click);
        }

        public IParentAccountSelectorItemViewModel AccountViewModel { get; }
        public string CopyTradingAccountText { get; }
        public IMobileCommand ClickCommand { get; }

        private void Click()
        {
            // TrySetResult does nothing if the shared task has already completed or been
            // cancelled. Only the first click, or a cancel, decides the outcome, and later clicks
            // do not throw.
            _selectInvestmentContext.TaskCompletionSource?.TrySetResult(_follower);
        }

        public void Dispose()
        {
            // The command is disposed through a cast to IDisposable, which throws
            // InvalidCastException if the command made by the factory does not implement it.
            AccountViewModel.Dispose();
            ((IDisposable)ClickCommand).Dispose();
        }
    }
}
