/*
 * Presents one linked trader account as a checkable item in the account selector. The constructor
 * stores the account and its services, then builds calculated fields that derive the title,
 * details, sharing status, logo and availability from them. Three event sources drive refreshes.
 * The account's own Updated event refreshes every account-derived value, login and profile events
 * refresh only the confirmation and unavailability state, and readiness changes of the broker
 * title repository refresh the broker-prefixed title. IsChecked follows the last logged-in user
 * service, and Dispose detaches all five handlers and disposes the logo and command.
 */
using System;
using System.Diagnostics;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// Exported as transient, so each account in a selector gets its own instance with its own
    /// event subscriptions.
    /// </summary>
    [DebuggerDisplay("LinkedAccountViewModel: {Account.TraderLogin}, IsLive={Account.IsLive}")]
    [PublicAPI, Export(InstanceKind.Transient, typeof(ILinkedAccountViewModel))]
    public sealed class LinkedAccountViewModel : CheckBoxItemViewModelBase, ILinkedAccountViewModel
    {
        #region Fields

        private readonly IBrokerShortTitleRepository _brokerShortTitleRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly IAccountConfirmationRequiredCheckService _accountConfirmationRequiredCheckService;
        private readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
        /// <summary>
        /// Each calculated field holds a value computed by its function; this class calls Refresh
        /// on a field from whichever handler matches that field's inputs.
        /// </summary>
        private readonly ICalculatedField<bool> _isConfirmationRequired;
        private readonly ICalculatedField<bool> _isUnavailable;
        private readonly ILastLoggedInUserInformationService _lastLoggedInUserInformationService;
        private readonly ICalculatedField<AccountSharingStatus> _sharingStatus;
        private readonly ISharingStatusDetectionService _sharingStatusDetectionService;
        private readonly ICalculatedField<IBrokerLogoViewModel> _brokerLogoViewModelField;
        private readonly ICalculatedField<string> _shortDetailsText;
        private readonly ICalculatedField<bool> _temporaryUnavailable;
        private readonly ICalculatedField<string> _titleWithBrokerName;
        /// <summary>
        /// Guards Dispose so that handlers are detached and children disposed at most once.
        /// </summary>
        private bool _isDisposed;
        private bool _isFirstInGroup;
        private readonly IBrokerLogoViewModelFactory _brokerLogoViewModelFactory;

        #endregion

        #region Constructor

        public LinkedAccountViewModel(ICIdTraderAccount account,
            IBrokerLogoViewModelFactory brokerLogoViewModelFactory,
            ILastLoggedInUserInformationService lastLoggedInUserInformationService,
            IBrokerShortTitleRepository brokerShortTitleRepository,
            ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
            ISharingStatusDetectionService sharingStatusDetectionService,
            ICIdLoggedInUserService cIdLoggedInUserService,
            IAccountConfirmationRequiredCheckService accountConfirmationRequiredCheckService,
            IConfirmationRequiredDialogService confirmationRequiredDialogService,
            IBuildConfiguration buildConfiguration)
        {
            _brokerLogoViewModelFactory = brokerLogoViewModelFactory;
            _lastLoggedInUserInformationService = lastLoggedInUserInformationService;
            _brokerShortTitleRepository = brokerShortTitleRepository;
            _cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
            _sharingStatusDetectionService = sharingStatusDetectionService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _accountConfirmationRequiredCheckService = accountConfirmationRequiredCheckService;
            _buildConfiguration = buildConfiguration;
            // Account and the display text provider must both be set before UpdateTitle runs,
            // because the title is read through the provider from the account.
            Account = account;
            UpdateTitle();
            // IsLive and IsSwapFree are copied once here and OnAccountUpdated never recomputes
            // them, so they keep the values the account had at construction.
            IsLive = account.IsLive;
            IsSwapFree = account.IsSwapFree;
            Account.Updated += OnAccountUpdated;
            _shortDetailsText = CreateField(() => _cIdTraderAccountDisplayTextProvider.GetShortDetailsText(Account));
            _sharingStatus = CreateField(CalculateSharingStatus, () => SharingStatusChanged?.Raise());
            _titleWithBrokerName = CreateField(CalculateTitleWithBrokerName, raiseEventOnLockedThread: true);
            _temporaryUnavailable = CreateField(() => Account.TemporaryUnavailable);
            // Unavailable means temporarily unavailable or needing confirmation; an account that
            // is not temporarily unavailable still reads as unavailable when the confirmation
            // check returns true.
            _isUnavailable = CreateField(() => Account.TemporaryUnavailable || CanExecuteConfirmationRequiredCommand());
            _brokerLogoViewModelField = CreateField(GetBrokerLogo);
            _isConfirmationRequired = CreateField(CanExecuteConfirmationRequiredCommand);
            // The command's can-execute uses the same predicate as IsConfirmationRequired, so
            // every handler that refreshes one also raises the other.
            ConfirmationRequiredCommand = new AsyncMobileRelayCommand(async () => await confirmationRequiredDialogService.ShowForSelectForApplicationBroker(PublicCancellationToken.None), CanExecuteConfirmationRequiredCommand);
            
            brokerShortTitleRepository.IsReadyChanged += OnBrokerShortTitleRepositoryIsReadyEvent;
            // IsChecked is set here and recomputed when the logged-in account is updated.
            UpdateIsChecked();
            lastLoggedInUserInformationService.Updated += UpdateIsChecked;
            cIdLoggedInUserService.ProfileUpdated += OnProfileUpdated;
            cIdLoggedInUserService.LoggedIn += OnLoggedIn;
        }

        private void OnLoggedIn(CIdLoggedInEventArgs obj)
        {
            RefreshUnavailability();
        }

        /// <summary>
        /// Called from the login and profile handlers; it refreshes only the state built on the
        /// confirmation check, not the other account-derived fields.
        /// </summary>
        private void RefreshUnavailability()
        {
            _isUnavailable.Refresh();
            _isConfirmationRequired.Refresh();
            ConfirmationRequiredCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// The logo factory receives the negated IsElronexBroker flag as its second argument.
        /// </summary>
        private IBrokerLogoViewModel GetBrokerLogo() =>
            _brokerLogoViewModelFactory.Create(Account, !_buildConfiguration.IsElronexBroker);

        #endregion
        
        #region Implementation of ILinkedAccountViewModel

        public IBrokerLogoViewModel BrokerLogoViewModel => 
            _brokerLogoViewModelField.Value;

        public bool TemporaryUnavailable => _temporaryUnavailable.Value;

        public bool IsUnavailable => _isUnavailable.Value;

        public bool IsConfirmationRequired => _isConfirmationRequired.Value;
        public IAsyncMobileCommand ConfirmationRequiredCommand { get; }

        public string TitleWithBrokerName => _titleWithBrokerName.Value;

        public ICIdTraderAccount Account { get; }

        public bool HasName => Account.AccountName.HasChars();

        public bool IsLive { get; }

        public bool IsSwapFree { get; }

        public string ShortDetailsText => _shortDetailsText.Value;

        public AccountSharingStatus AccountSharingStatus => _sharingStatus.Value;

        public bool IsFirstInGroup
        {
            get => _isFirstInGroup;
            set => SetProperty(ref _isFirstInGroup, value);
        }

        public event Action SharingStatusChanged;

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// A second call logs a DevError and returns without detaching again; otherwise handlers
        /// are detached first, then the logo and command are disposed, and the base class is
        /// disposed last.
        /// </summary>
        public override void Dispose()
        {
            if (_isDisposed)
            {
                _logger.DevError("Double dispose is prohibited for " + nameof(LinkedAccountViewModel));
                return;
            }

            _isDisposed = true;
            Account.Updated -= OnAccountUpdated;
            _brokerShortTitleRepository.IsReadyChanged -= OnBrokerShortTitleRepositoryIsReadyEvent;
            _lastLoggedInUserInformationService.Updated -= UpdateIsChecked;
            _cIdLoggedInUserService.ProfileUpdated -= OnProfileUpdated;
            _cIdLoggedInUserService.LoggedIn -= OnLoggedIn;
            BrokerLogoViewModel.Dispose();
            ConfirmationRequiredCommand.Dispose();
            base.Dispose();
        }
        #endregion

        /// <summary>
        /// The broker-prefixed title reads short titles from this repository, so a readiness change
        /// recomputes it; while the repository returns null, GetBrokerTitle falls back to the
        /// account's own BrokerTitle.
        /// </summary>
        private void OnBrokerShortTitleRepositoryIsReadyEvent() => _titleWithBrokerName.Refresh();

        /// <summary>
        /// A field refreshed on the main thread; its change is announced for all properties, since
        /// several properties read each field. Notifications always follow the refresh, so the
        /// locked-thread flag needs no separate path.
        /// </summary>
        private ICalculatedField<T> CreateField<T>(Func<T> valueFunc, Action onChanged = null, bool raiseEventOnLockedThread = false)
        {
            // Forwards the value function and the optional change callback to
            // CreateCalculatedField with a null first argument; only the sharing status field
            // passes a callback, which raises SharingStatusChanged.
            return this.CreateCalculatedField(null, valueFunc, onChanged);
        }

        /// <summary>
        /// Example: broker short title "X" and account title "Y" give "X - Y"; with IsElronexBroker
        /// set, the result is just "Y".
        /// </summary>
        private string CalculateTitleWithBrokerName()
        {
            var accountTitle = _cIdTraderAccountDisplayTextProvider.GetTitleText(Account);
            // Builds with IsElronexBroker show the account title alone, with no broker prefix.
            if (_buildConfiguration.IsElronexBroker)
                return accountTitle;

            var brokerTitle = GetBrokerTitle();
            return brokerTitle + " - " + accountTitle;
        }

        /// <summary>
        /// The repository title for Account.BrokerName wins, and a null from the repository falls
        /// back to Account.BrokerTitle.
        /// </summary>
        private string GetBrokerTitle() => _brokerShortTitleRepository.GetTitle(Account.BrokerName) ?? Account.BrokerTitle;

        private AccountSharingStatus CalculateSharingStatus() => _sharingStatusDetectionService.GetStatus(Account);

        private void UpdateTitle() => Title = _cIdTraderAccountDisplayTextProvider.GetTitleText(Account);

        /// <summary>
        /// All three values must match, so the same login on another environment or plant leaves
        /// the item unchecked.
        /// </summary>
        private void UpdateIsChecked() => IsChecked = _lastLoggedInUserInformationService.Login == Account.TraderLogin &&
                                                      _lastLoggedInUserInformationService.Environment == Account.Environment &&
                                                      _lastLoggedInUserInformationService.PlantId == Account.PlantId;

        /// <summary>
        /// Recomputes every account-derived value, including Title, which is a plain property and
        /// not a calculated field; can-execute is raised after _isConfirmationRequired refreshes so
        /// the command and the property agree.
        /// </summary>
        private void OnAccountUpdated()
        {
            UpdateTitle();
            _shortDetailsText.Refresh();
            _sharingStatus.Refresh();
            _titleWithBrokerName.Refresh();
            _temporaryUnavailable.Refresh();
            _isUnavailable.Refresh();
            _brokerLogoViewModelField.Refresh();
            _isConfirmationRequired.Refresh();
            ConfirmationRequiredCommand.RaiseCanExecuteChanged();
        }

        private void OnProfileUpdated()
        {
            RefreshUnavailability();
        }

        /// <summary>
        /// Passes only the account's IsOAuthBroker flag to the check service.
        /// </summary>
        private bool CanExecuteConfirmationRequiredCommand() =>
            _accountConfirmationRequiredCheckService.IsAccountConfirmationRequired(Account.IsOAuthBroker);

        /// <summary>
        /// A single logger shared by all instances, used here for the double-dispose error.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LinkedAccountViewModel));
    }
}
