/*
 * Presents one trader account to the accounts screen as bindable properties and commands. Most
 * display values are calculated fields computed from the account, the sharing status detection
 * service, the build configuration and the logged-in user. They are refreshed by hand when the
 * account's Updated event, the broker short-title repository, the user profile or the current
 * culture reports a change. The account name is an editable field that the validator checks and
 * UpdateAccountNameCommand saves through the edit service; other commands hide or unhide the
 * account and share, revoke or decline access. Dispose must run to detach every subscription and
 * cancel pending edits.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Broker;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Localization;
using Mobile.Domain.Repositories;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using StringExtensions = Core.Tools.Extensions.StringExtensions;
using BrokerConfiguration = Core.BrokerConfiguration;

namespace Mobile.ViewModels.Accounts
{
    [Export(InstanceKind.NewSingleInstancePerExportType, typeof(ITradingAccountViewModel))]
    public sealed class TradingAccountViewModel : ViewModelWithValidation, ITradingAccountViewModel, ICurrentCultureChangedListener
    {
        public IAsyncMobileCommand ConfirmationRequiredCommand { get; }
        /// <summary>
        /// True only when the account is not hidden and its sharing status is not SharedWith; see
        /// CalculateIsAccountNameCanBeChanged.
        /// </summary>
        public bool IsAccountNameCanBeChanged => _isAccountNameCanBeChanged.Value;

        public AccountSharingStatus AccountSharingStatus => _sharingStatusField.Value;

        readonly IMobileThreadSafeField<string> _accountNameField;
        readonly IAccountSharingService _accountSharingService;

        readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Created once per view model. Its PublicToken goes only to the rename and hide edits, and
        /// Dispose cancels it. Dialogs and access revocation pass PublicCancellationToken.None, so
        /// they are not cut short by Dispose.
        /// </summary>
        readonly IPrivateCancellationToken _cancellationToken;
        readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        readonly ICIdTraderAccount _cIdTraderAccount;
        readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
        readonly ICIdTraderAccountEditService _cIdTraderAccountEditService;
        readonly ICurrentCultureService _currentCultureService;
        readonly IDialogService _dialogService;
        readonly ICalculatedField<bool> _isAccountNameCanBeChanged;
        readonly ICalculatedField<bool> _isConfirmationRequired;

        readonly ICalculatedField<bool>
            _isDeclineAccessButtonVisible;

        readonly ICalculatedField<bool> _isHiddenField;
        readonly ICalculatedField<bool>
            _isRevokeAccessButtonVisible;

        readonly ICalculatedField<bool> _isShareAccountButtonVisible, _isSwapFreeField;
        readonly ICalculatedField<bool> _isUnshared;
        readonly ICalculatedField<IBrokerLogoViewModel> _brokerLogoViewModelField;
        readonly IBrokerLogoViewModelFactory _brokerLogoViewModelFactory;
        readonly IShareAccountDialogService _shareAccountDialogService;
        readonly ICalculatedField<string> _sharingPartnerNicknameOrEmail;
        readonly ICalculatedField<string> _sharingPartnerNicknameOrEmailDescription;
        readonly ISharingStatusDetectionService _sharingStatusDetectionService;
        readonly ICalculatedField<AccountSharingStatus> _sharingStatusField;
        readonly ICalculatedField<string> _subtitleField;
        readonly ICalculatedField<string> _titleField;
        /// <summary>
        /// Plain backing field rather than a calculated field: it is set from outside through
        /// IsFirstInGroup and is not touched by any of the refresh handlers.
        /// </summary>
        bool _isFirstInGroup;

        public TradingAccountViewModel(ICIdTraderAccount cIdTraderAccount,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ICIdTraderAccountEditService cIdTraderAccountEditService,
            ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
            IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITradingAccountViewModelValidator tradingAccountViewModelValidator,
            IShareAccountDialogService shareAccountDialogService,
            ISharingStatusDetectionService sharingStatusDetectionService,
            IDialogService dialogService,
            IAccountSharingService accountSharingService,
            ICIdLoggedInUserService loggedInUserService,
            IBrokerLogoRepository brokerLogoRepository,
            IBrokerShortTitleRepository brokerShortTitleRepository,
            IBrokerLogoViewModelFactory brokerLogoViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory,
            ICIdLoggedInUserService cIdLoggedInUserService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IConfirmationRequiredDialogService confirmationRequiredDialogService)
            : base(tradingAccountViewModelValidator,
                validationAdapterFactory,
                ValidationMode.OnPropertyChanged)
        {
            _cIdTraderAccountEditService = cIdTraderAccountEditService;
            _cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
            _shareAccountDialogService = shareAccountDialogService;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            _dialogService = dialogService;
            _accountSharingService = accountSharingService;
            _brokerShortTitleRepository = brokerShortTitleRepository;
            _buildConfiguration = buildConfiguration;
            _currentCultureService = currentCultureService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _cIdTraderAccount = cIdTraderAccount;

            // Every calculated field created here is refreshed explicitly in
            // OnCIdTraderAccountUpdated, OnCurrentCultureChanged,
            // OnBrokerShortTitleRepositoryEvent or OnProfileUpdated. A new calculated field needs
            // a Refresh call in the handler for the event that changes its inputs.
            _titleField =
                CalculatedFields.CreateCalculatedField(this, nameof(Title), CalculateTitle);
            _subtitleField =
                CalculatedFields.CreateCalculatedField(this, nameof(Subtitle), CalculateSubtitle);
            _isHiddenField = CalculatedFields.CreateCalculatedField(this, nameof(IsHidden),
                () => _cIdTraderAccount.IsHidden);

            _isSwapFreeField =
                CalculatedFields.CreateCalculatedField(this, nameof(IsSwapFree), () => _cIdTraderAccount.IsSwapFree);

            // The second delegate raises SharingStatusChanged, which lets code outside the
            // bindings react to this field as well.
            _sharingStatusField = CalculatedFields.CreateCalculatedField(this, nameof(AccountSharingStatus),
                CalculateSharingStatus, () => { SharingStatusChanged.Raise(); });

            // All three conditions must hold. With no logged-in user,
            // LoggedInUser?.IsEmailConfirmed is null, and null == false is false, so no
            // confirmation is required. It is refreshed only from OnProfileUpdated, not on account
            // updates.
            _isConfirmationRequired = CalculatedFields.CreateCalculatedField(this,
                nameof(IsConfirmationRequired),
                () => buildConfiguration.CrossBrokerType == BrokerConfiguration.CrossBrokerType.Xb &&
                      _cIdTraderAccount.IsOAuthBroker &&
                      cIdLoggedInUserService.LoggedInUser?.IsEmailConfirmed == false);

            _sharingPartnerNicknameOrEmail = CalculatedFields.CreateCalculatedField(this,
                nameof(SharingPartnerNicknameOrEmail),
                () =>
                {
                    // If the logged-in user's nickname or email matches the owner, the current
                    // user owns the account and the partner is the person it is SharedWith.
                    // Otherwise the partner is the owner. With no logged-in user, both comparisons
                    // are true only when the owner value is null too.
                    if (loggedInUserService.LoggedInUser?.Nickname == _cIdTraderAccount.OwnerNicknameOrEmail ||
                        loggedInUserService.LoggedInUser?.Email == _cIdTraderAccount.OwnerNicknameOrEmail)
                        return _cIdTraderAccount.SharedWith;

                    return _cIdTraderAccount.OwnerNicknameOrEmail;
                });

            _sharingPartnerNicknameOrEmailDescription = CalculatedFields.CreateCalculatedField(this,
                nameof(SharingPartnerNicknameOrEmailDescription), CalculateSharingPartnerNicknameOrEmailDescription);

            // This and the three button-visibility fields call CalculateSharingStatus directly, so
            // each asks the detection service again instead of reading the cached
            // AccountSharingStatus.
            _isUnshared = CalculatedFields.CreateCalculatedField(this, nameof(IsUnshared),
                () => CalculateSharingStatus() == AccountSharingStatus.Unshared);

            _isShareAccountButtonVisible = CalculatedFields.CreateCalculatedField(this,
                nameof(IsShareAccountButtonVisible), CalculateIsShareAccountButtonVisible);

            _isDeclineAccessButtonVisible = CalculatedFields.CreateCalculatedField(this,
                nameof(IsDeclineAccessButtonVisible), CalculateIsDeclineAccessButtonVisible);

            _isRevokeAccessButtonVisible = CalculatedFields.CreateCalculatedField(this,
                nameof(IsRevokeAccessButtonVisible), CalculateIsRevokeAccessButtonVisible);

            _isAccountNameCanBeChanged = CalculatedFields.CreateCalculatedField(this,
                nameof(IsAccountNameCanBeChanged), CalculateIsAccountNameCanBeChanged);

            // Seeded with the account's stored name. User edits live only here until
            // UpdateAccountNameCommand saves them.
            _accountNameField = MobileThreadSafeFields.CreateMutable(this, _cIdTraderAccount.AccountName);

            // Enabled only when the edit service is ready and the name has no validation error; re-raised on each
            // change of the errors. UpdateAccountNameAsync checks both again at run time.
            UpdateAccountNameCommand = asyncMobileRelayCommandWithBusyFactory.Create(UpdateAccountNameAsync,
                () => IsEditServiceReady() && string.IsNullOrEmpty(Errors[nameof(AccountName)]));
            ErrorsChanged += UpdateAccountNameCommand.RaiseCanExecuteChanged;

            ToggleIsHiddenCommand =
                asyncMobileRelayCommandWithBusyFactory.Create(ToggleIsHiddenAsync, IsEditServiceReady);

            // CanExecute follows the share dialog service's readiness and is re-raised by
            // OnShareAccountServiceIsReadyChanged. Revoke and decline have no CanExecute; their
            // shared handler checks readiness itself.
            ShareAccountCommand = mobileRelayCommandFactory.Create(OpenShareAccountDialog, CanShareAccount);
            RevokeAccountCommand = mobileRelayCommandFactory.Create(RevokeAccountAccess);
            DeclineAccountCommand = mobileRelayCommandFactory.Create(DeclineAccountAccess);

            _brokerLogoViewModelFactory = brokerLogoViewModelFactory;
            _brokerLogoViewModelField = CalculatedFields.CreateCalculatedField(this, nameof(BrokerLogoViewModel), GetBrokerLogo);

            // Opens the confirmation dialog in its manage form without cancellation, so Dispose
            // does not close a dialog already shown.
            ConfirmationRequiredCommand = asyncMobileRelayCommandFactory.Create(async () => await confirmationRequiredDialogService.ShowForManage(PublicCancellationToken.None));

            // Each subscription below has a matching removal in Dispose; keep the two lists in
            // step when adding one.
            _cIdTraderAccount.Updated += OnCIdTraderAccountUpdated;

            _brokerShortTitleRepository.IsReadyChanged += OnBrokerShortTitleRepositoryEvent;

            _cIdLoggedInUserService.ProfileUpdated += OnProfileUpdated;
            _shareAccountDialogService.IsReadyChanged += OnShareAccountServiceIsReadyChanged;

            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Each evaluation asks the factory for a logo view model built from the current account;
        /// it is re-evaluated on account updates.
        /// </summary>
        private IBrokerLogoViewModel GetBrokerLogo() => _brokerLogoViewModelFactory.Create(_cIdTraderAccount);

        /// <summary>
        /// Only the title and subtitle are refreshed, since these are the fields built from
        /// localized text here (the Demo/Live prefix and the display-text provider).
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            _titleField.Refresh();
            _subtitleField.Refresh();
        }
        
        public event Action SharingStatusChanged;

        public string Title => _titleField.Value;
        public string Subtitle => _subtitleField.Value;

        /// <summary>
        /// Can differ from the account's stored name while the user edits. An account Updated event
        /// overwrites it with the stored name.
        /// </summary>
        public string AccountName
        {
            get => _accountNameField.Get();
            set => _accountNameField.Set(value);
        }

        public string SharingPartnerNicknameOrEmail => _sharingPartnerNicknameOrEmail.Value;

        public string SharingPartnerNicknameOrEmailDescription =>
            _sharingPartnerNicknameOrEmailDescription.Value;


        public bool IsFirstInGroup
        {
            get => _isFirstInGroup;
            set => this.SetProperty(ref _isFirstInGroup, value);
        }

        public bool IsHidden => _isHiddenField.Value;

        /// <summary>
        /// Asserts that the caller is on the main thread before handing out the underlying account
        /// object.
        /// </summary>
        public ICIdTraderAccount CIdTraderAccountInMainThread
        {
            get
            {
                ThreadAssert.IsMain();
                return _cIdTraderAccount;
            }
        }

        public IAsyncMobileRelayCommandWithBusy UpdateAccountNameCommand { get; }
        public IAsyncMobileRelayCommandWithBusy ToggleIsHiddenCommand { get; }

        public IMobileCommand ShareAccountCommand { get; }

        public IMobileCommand RevokeAccountCommand { get; }
        public IMobileCommand DeclineAccountCommand { get; }

        public bool IsUnshared => _isUnshared.Value;
        public bool IsShareAccountButtonVisible => _isShareAccountButtonVisible.Value;
        public bool IsDeclineAccessButtonVisible => _isDeclineAccessButtonVisible.Value;
        public bool IsRevokeAccessButtonVisible => _isRevokeAccessButtonVisible.Value;
        public bool IsConfirmationRequired => _isConfirmationRequired.Value;
        public bool IsSwapFree => _isSwapFreeField.Value;

        public IBrokerLogoViewModel BrokerLogoViewModel => _brokerLogoViewModelField.Value;

        private void OnShareAccountServiceIsReadyChanged() => ShareAccountCommand.RaiseCanExecuteChanged();

        private bool CanShareAccount() => _shareAccountDialogService.IsReady;

        /// <summary>
        /// Reads the cached IsHidden and AccountSharingStatus values, so it depends on those fields
        /// being refreshed first.
        /// </summary>
        private bool CalculateIsAccountNameCanBeChanged() => !IsHidden && AccountSharingStatus != AccountSharingStatus.SharedWith;

        /// <summary>
        /// Async void because it runs as a command action. Revoke and decline follow the same flow
        /// and differ only in the dialog title and text.
        /// </summary>
        private async void RevokeAccountAccess()
        {
            await HandleRevokeAccountAccessOperations(MobileStrings.RevokeAccess,
                MobileStrings
                    .ForSecurityReasonsYouWillBeLoggedOutOfYourAccountAfterRevokingAnotherUsersAccountAccess);
        }

        private async void DeclineAccountAccess()
        {
            await HandleRevokeAccountAccessOperations(MobileStrings.DeclineAccess,
                MobileStrings.ConfirmDecliningYouWillBeLoggedOutOfThisAccountAndWillLoseAccessToIt);
        }

        /// <summary>
        /// Does nothing if the sharing service is not ready. Otherwise it waits for the user's
        /// answer and stops unless the positive (OK) button was chosen; cancelling or closing the
        /// dialog ends here.
        /// </summary>
        private async Task HandleRevokeAccountAccessOperations(string dialogTitle, string dialogContent)
        {
            if (_accountSharingService.IsNotReady()) return;
            if (!(await _dialogService.ShowDialogAsync(dialogTitle, dialogContent, MobileStrings.OK,
                MobileStrings.Cancel)).SucceededWith(DialogButton.Positive))
                return;

            // Uses PublicCancellationToken.None, so disposing the view model does not cancel a
            // revocation already started.
            await _accountSharingService.RevokeAccountAccess(_cIdTraderAccount, PublicCancellationToken.None);
        }

        /// <summary>
        /// Example: an unshared, visible account shows the button only if the build enables shared
        /// access. A hidden account never shows it.
        /// </summary>
        private bool CalculateIsShareAccountButtonVisible()
        {
            return CalculateSharingStatus() == AccountSharingStatus.Unshared && !IsHidden &&
                   _buildConfiguration.IsSharedAccessEnabled;
        }

        /// <summary>
        /// SharedWith means another user shared the account with the current one, so the current
        /// user can only decline.
        /// </summary>
        private bool CalculateIsDeclineAccessButtonVisible()
        {
            return CalculateSharingStatus() == AccountSharingStatus.SharedWith;
        }

        /// <summary>
        /// Shown for accounts the current user shares with someone, and only when the build flag
        /// for shared-with-me accounts is on.
        /// </summary>
        private bool CalculateIsRevokeAccessButtonVisible()
        {
            return CalculateSharingStatus() == AccountSharingStatus.SharedBy && _buildConfiguration.IsSharedWithMeAccountsAreVisible;
        }

        /// <summary>
        /// The labels are crossed on purpose relative to the status names. For SharedWith the
        /// partner shown is the owner, so the label reads "shared by", and the reverse holds for
        /// SharedBy.
        /// </summary>
        private string CalculateSharingPartnerNicknameOrEmailDescription()
        {
            switch (CalculateSharingStatus())
            {
                case AccountSharingStatus.Unshared:
                    return "";
                case AccountSharingStatus.SharedWith:
                    return MobileStrings.AccountSharedBy;
                case AccountSharingStatus.SharedBy:
                    return MobileStrings.AccountSharedWith;
                default:
                    // Any status value outside the three handled cases throws rather than showing
                    // a blank label.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Every call goes to the detection service; a single account update triggers several such
        /// calls through the fields that use this method.
        /// </summary>
        private AccountSharingStatus CalculateSharingStatus()
        {
            return _sharingStatusDetectionService.GetStatus(_cIdTraderAccount);
        }

        private void OpenShareAccountDialog()
        {
            _shareAccountDialogService.ShowShareAccountDialog(_cIdTraderAccount, PublicCancellationToken.None);
        }

        /// <summary>
        /// Builds "&lt;localized Demo or Live&gt; - &lt;title text&gt;", e.g. a live account whose
        /// provider title is "X" gives "Live - X" in English.
        /// </summary>
        private string CalculateTitle()
        {
            var subtitle = _cIdTraderAccountDisplayTextProvider.GetTitleText(_cIdTraderAccount);
            return $"{_cIdTraderAccount.IsLive.IsLiveToLocalizedDemoOrLive()} - {subtitle}";
        }

        /// <summary>
        /// The short broker title is looked up by broker name each time, so the result can change
        /// once the repository becomes ready; OnBrokerShortTitleRepositoryEvent refreshes it for
        /// that reason.
        /// </summary>
        private string CalculateSubtitle()
        {
            var brokerTitle = _brokerShortTitleRepository.GetTitle(_cIdTraderAccount.BrokerName);

            return _cIdTraderAccountDisplayTextProvider.GetLongDetailsText(_cIdTraderAccount, brokerTitle);
        }

        /// <summary>
        /// _isHiddenField and _sharingStatusField are refreshed before _isShareAccountButtonVisible
        /// and _isAccountNameCanBeChanged, which read them through IsHidden and
        /// AccountSharingStatus. Keep that order.
        /// </summary>
        private void OnCIdTraderAccountUpdated()
        {
            _brokerLogoViewModelField.Refresh();
            _sharingStatusField.Refresh();
            _titleField.Refresh();
            _subtitleField.Refresh();
            _isHiddenField.Refresh();
            _isSwapFreeField.Refresh();
            _isUnshared.Refresh();
            _isShareAccountButtonVisible.Refresh();
            _isDeclineAccessButtonVisible.Refresh();
            _isRevokeAccessButtonVisible.Refresh();
            _isAccountNameCanBeChanged.Refresh();
            _sharingPartnerNicknameOrEmail.Refresh();
            _sharingPartnerNicknameOrEmailDescription.Refresh();
            // Set last and unconditionally, so any unsaved edit in the name box is replaced by the
            // account's stored name.
            AccountName = _cIdTraderAccount.AccountName;
        }

        /// <summary>
        /// Only the subtitle reads the short-title repository, so only it is refreshed.
        /// </summary>
        private void OnBrokerShortTitleRepositoryEvent()
        {
            _subtitleField.Refresh();
        }

        private bool IsEditServiceReady() => _cIdTraderAccountEditService.IsReady;

        /// <summary>
        /// Returns without calling the service when the name is unchanged, when the edit service is
        /// not ready, or when validation has an error for AccountName (for example a name of 200 or
        /// more characters).
        /// </summary>
        private async Task UpdateAccountNameAsync()
        {
            if (AccountName == _cIdTraderAccount.AccountName ||
                !IsEditServiceReady() || Errors[nameof(AccountName)].HasChars())
                return;

            // Passes the token that Dispose cancels, so an update still running at disposal
            // receives the cancellation.
            await _cIdTraderAccountEditService
                .UpdateAccountNameAsync(_cIdTraderAccount, AccountName, _cancellationToken.PublicToken)
                .HandleCancellation();
        }

        /// <summary>
        /// No local guard: the command's CanExecute already requires the edit service to be ready,
        /// and the service decides the new hidden state.
        /// </summary>
        private Task ToggleIsHiddenAsync()
        {
            return _cIdTraderAccountEditService.ToggleIsHiddenAsync(_cIdTraderAccount, _cancellationToken.PublicToken)
                .HandleCancellation();
        }

        /// <summary>
        /// Only the confirmation-required flag depends on the user profile here.
        /// </summary>
        private void OnProfileUpdated()
        {
            _isConfirmationRequired.Refresh();
        }

        /// <summary>
        /// Runs base.Dispose first, then removes every event handler added in the constructor
        /// before cancelling pending edits and disposing the fields and commands.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            ErrorsChanged -= UpdateAccountNameCommand.RaiseCanExecuteChanged;
            _shareAccountDialogService.IsReadyChanged -= OnShareAccountServiceIsReadyChanged;
            _cIdTraderAccount.Updated -= OnCIdTraderAccountUpdated;

            _brokerShortTitleRepository.IsReadyChanged -= OnBrokerShortTitleRepositoryEvent;

            _cIdLoggedInUserService.ProfileUpdated -= OnProfileUpdated;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            // Cancelled after the handlers are detached, so a cancelled edit cannot trigger
            // refreshes through this instance.
            _cancellationToken.Cancel();
            _accountNameField.Dispose();

            UpdateAccountNameCommand.Dispose();
            ToggleIsHiddenCommand.Dispose();
            ShareAccountCommand.Dispose();
            RevokeAccountCommand.Dispose();
            DeclineAccountCommand.Dispose();
            ConfirmationRequiredCommand.Dispose();
        }
    }
}
