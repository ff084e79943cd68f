/*
 * Holds one follower's statement switch. The initial value is read from the follower's
 * SendOwnStatement, the toggle command flips it and sends it to the email statement service, and
 * the follower's Updated event copies the follower's value back while IsCheckedCanRefresh allows
 * it. Dispose detaches that handler and disposes the command.
 */
using Core.Binding.Core;
using Core.Tools.Cancellation;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements
{
    /// <summary>
    /// One follower's email statement switch. Toggling sends the new value to the server; while
    /// IsCheckedCanRefresh is set, follower updates refresh the check.
    /// </summary>
    public class EmailStatementItemViewModel : ViewModel, IEmailStatementItemViewModel
    {
        private readonly IFollower _follower;
        private readonly IEmailStatementService _emailStatementService;
        private bool _isChecked;

        public EmailStatementItemViewModel(IFollower follower, ICIdTraderAccount traderAccount,
                                           IEmailStatementService emailStatementService, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _follower = follower;
            _emailStatementService = emailStatementService;
            TraderAccount = traderAccount;
            // Starts from the follower's current setting, not from any server request made by this
            // view model.
            _isChecked = follower.SendOwnStatement;
            ToggleIsCheckedCommand = mobileRelayCommandFactory.Create(Toggle);
            _follower.Updated += OnFollowerUpdated;
        }

        public string Title => _follower.GetStrategyProviderName();

        public ICIdTraderAccount TraderAccount { get; }

        /// <summary>
        /// True by default. While it is false, follower updates leave the switch showing the local
        /// value.
        /// </summary>
        public bool IsCheckedCanRefresh { get; set; } = true;

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }

        private void Toggle()
        {
            // The check is flipped locally before the call, so the switch changes at once. The
            // call uses PublicCancellationToken.None, so nothing in this view model cancels it.
            IsChecked = !IsChecked;
            _emailStatementService.ChangeSendOwnStatement(_follower, IsChecked, PublicCancellationToken.None);
        }

        private void OnFollowerUpdated()
        {
            // Overwrites the local check with the follower's value, including a toggle whose
            // change has not yet reached the follower.
            if (IsCheckedCanRefresh)
                IsChecked = _follower.SendOwnStatement;
        }

        public void Dispose()
        {
            // Detached so the follower no longer calls back into this view model after disposal.
            _follower.Updated -= OnFollowerUpdated;
            ToggleIsCheckedCommand.Dispose();
        }
    }
}
