/*
 * Moves funds from the account chosen in the inherited account selector into a follower. The base
 * supplies Follower, Amount, the selector, validation, the cancellation token and available funds.
 * This class wires the add funds command to the funds management service. It keeps the command's
 * can-execute current from four sources: service readiness, amount changes, error changes and
 * validation setup. It also exposes a warning flag tied to the StoppedIfLossEquity status and an
 * amount tooltip command. Dispose removes the handlers added in the constructor.
 */
using Mobile.ViewModels.Extensions;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds.Notifications;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds
{
    /// <summary>
    /// Adds funds of the selected account to a running follower. The command runs only with a
    /// loaded follower, a ready funds service, a positive amount and no errors; on success the
    /// screen closes.
    /// </summary>
    [Export(InstanceKind.SharedSingleThreaded, "Copy", typeof(IAddFundsViewModel), typeof(AddFundsViewModel))]
    public sealed class AddFundsViewModel : AddFundsViewModelBase, IAddFundsViewModel
    {
        /// <summary>
        /// Also provides the validation suppression scope used while a request runs.
        /// </summary>
        private readonly IAddFundsValidator _addFundsValidator;
        private readonly IFollowerFundsManagementService _followerFundsManagementService;
        private readonly IAddFundsResultsNotificationFactory _addFundsResultsNotificationFactory;
        private readonly INavigationService _navigationService;
        /// <summary>
        /// True only while Follower's status is StoppedIfLossEquity. It is false for a null
        /// Follower, because the lifted comparison with null is false.
        /// </summary>
        private readonly ICalculatedField<bool> _isWarningMessageVisibleField;

        public AddFundsViewModel(IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
                                 IFollowerRepository followerRepository,
                                 IMobileRelayCommandFactory mobileRelayCommandFactory,
                                 IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                 IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory,
                                 IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
                                 IMainThreadDispatcher mainThreadDispatcher,
                                 IAddFundsValidator addFundsValidator,
                                 INavigationService navigationService,
                                 IFollowerItemProviderFactory followerItemProviderFactory,
                                 IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
                                 IMoneyFormatter moneyFormatter,
                                 IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                 IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
                                 IAvailableFundsService availableFundsService,
                                 IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
                                 ISingleStatePopupNotificationFactory popupNotificationFactory,
                                 IStrategyFollowerDetectionService strategyFollowerDetectionService,
                                 IFollowerFundsManagementService followerFundsManagementService,
                                 IAddFundsResultsNotificationFactory addFundsResultsNotificationFactory,
                                 IFactory<IParentAccountsPlantsRepository> parentAccountsPlantsRepositoryFactory,
                                 IStrategyContextFactory strategyContextFactory,
                                 IFactory<IParentAccountsPlantsRepository, IStrategyContext, IStartCopyingAccountFilter> startCopyingAccountFilterFactory,
                                 ICopyAccountScreenSwitcherService copyAccountScreenSwitcherService,
                                 IValidationAdapterFactory validationAdapterFactory)
            : base(strategyProviderTitleViewModelFactory,
                   followerRepository,
                   followerFormattedEquityValueSourceFactory,
                   followerCurrencyNameValueSourceFactory,
                   mainThreadDispatcher,
                   followerItemProviderFactory,
                   autoCloseFollowerScreenServiceFactory,
                   moneyFormatter,
                   privateCancellationTokenFactory,
                   followerCurrencyDigitsValueSourceFactory,
                   availableFundsService,
                   accountSelectorItemViewModelFactory,
                   popupNotificationFactory,
                   strategyFollowerDetectionService,
                   parentAccountsPlantsRepositoryFactory,
                   strategyContextFactory,
                   startCopyingAccountFilterFactory,
                   copyAccountScreenSwitcherService,
                   validationAdapterFactory)
        {
            _addFundsValidator = addFundsValidator;
            _followerFundsManagementService = followerFundsManagementService;
            _addFundsResultsNotificationFactory = addFundsResultsNotificationFactory;
            _navigationService = navigationService;

            _isWarningMessageVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsWarningMessageVisible),
                () => Follower?.FollowerStatus == FollowerStatus.StoppedIfLossEquity);

            // The command re-reads AddFundsCanExecute only when RaiseCommandCanExecuteChanged
            // fires, so every input that method reads needs a matching raise.
            AddFundsCommand = asyncMobileRelayCommandWithBusyFactory.Create(AddFundsAsync, AddFundsCanExecute, false);
            // Creates a new tooltip notification on every tap.
            OpenAmountTooltipCommand = mobileRelayCommandFactory.Create(
                () => addFundsResultsNotificationFactory.CreateAmountTooltipNotification().ShowWithLowestPriority(), null, true);

            // Service readiness is one of the can-execute inputs, so each change re-queries the
            // command.
            _followerFundsManagementService.IsReadyChanged += RaiseCommandCanExecuteChanged;
            // Registers the validator with the base. The same validator also supplies the
            // suppression scope in AddFundsAsync.
            SetValidator(_addFundsValidator);
        }

        public override string AnalyticScreenId => "AddFunds";

        public IAsyncMobileRelayCommandWithBusy AddFundsCommand { get; }

        public IMobileCommand OpenAmountTooltipCommand { get; }

        public bool IsWarningMessageVisible => _isWarningMessageVisibleField.Value;

        /// <summary>
        /// Uses the value source hook only to refresh the warning. The ?. skips the refresh if the
        /// hook runs before the constructor has assigned the field.
        /// </summary>
        protected override void CreateValueSources()
        {
            _isWarningMessageVisibleField?.Refresh();
        }

        /// <summary>
        /// Empty because CreateValueSources creates nothing that needs releasing.
        /// </summary>
        protected override void DisposeValueSources()
        {
        }

        /// <summary>
        /// Once validation is set up, errors are recomputed and the command is re-queried so that
        /// its state matches the current amount.
        /// </summary>
        protected override void CreateValidationViewModels()
        {
            UpdateErrors();
            RaiseCommandCanExecuteChanged();
        }

        protected override void DisposeValidationViewModels()
        {
        }

        /// <summary>
        /// Amount feeds the positive-amount check, so each change re-queries the command.
        /// </summary>
        protected override void OnAmountChanged()
        {
            RaiseCommandCanExecuteChanged();
        }

        /// <summary>
        /// Keeps the base handling, then re-queries the command, because HasErrors feeds
        /// can-execute.
        /// </summary>
        protected override void OnErrorsChanged()
        {
            base.OnErrorsChanged();
            RaiseCommandCanExecuteChanged();
        }

        private void RaiseCommandCanExecuteChanged()
        {
            // The ?. skips the call while AddFundsCommand is still unassigned during construction.
            AddFundsCommand?.RaiseCanExecuteChanged();
        }

        private bool AddFundsCanExecute()
        {
            // Example: with a follower loaded and the service ready, Amount 50 and no errors
            // enable the command, while Amount 0 or -5 disables it.
            return Follower != null &&
                   _followerFundsManagementService.IsReady &&
                   Amount > decimal.Zero &&
                   !HasErrors;
        }

        /// <summary>
        /// The result popup is shown for every outcome; only a success closes the screen and
        /// clears the amount.
        /// </summary>
        private async Task AddFundsAsync()
        {
            // Everything below, including the reset of Amount, runs inside the suppression scope.
            // The scope is disposed when the method leaves, including by return or exception.
            using (_addFundsValidator.CreateValidationSuppressionScope())
            {
                // Follower and currency are captured before awaiting, so the popup names the same
                // follower and currency as the request. A null currency becomes an empty string.
                // Amount is read again after the await.
                var follower = Follower;
                var currency = SelectedAccountDepositCurrency ?? string.Empty;
                // When no account is selected, a null account is passed to the service.
                var result = await _followerFundsManagementService
                    .AddFundsAsync(follower, Amount, AccountSelectorViewModel.SelectedAccount?.Account, CancellationToken.PublicToken)
                    .HandleCancellationForValueTypeResult();

                // If the screen's token was canceled during the request, no popup is shown and
                // nothing else changes.
                if (CancellationToken.IsCanceled)
                {
                    return;
                }

                // Built from the result, the captured follower's strategy provider name, the
                // captured currency, and the current Amount.
                _addFundsResultsNotificationFactory.CreateResultNotification(result, follower.GetStrategyProviderName(), currency, Amount).Show();

                if (result == DepositInvestmentResult.Success)
                {
                    // The screen is closed first, then Amount is set to zero, still inside the
                    // suppression scope.
                    _navigationService.TryDisposeAndClose(this);
                    Amount = decimal.Zero;
                }
                else
                {
                    // On any other result, available funds are reloaded without awaiting and the
                    // screen stays open for another attempt.
                    RefreshAvailableFundsAsync().HandleCancellation();
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the funds service before disposing the commands, so a late
        /// IsReadyChanged does not reach a disposed command. The base is disposed last.
        /// </summary>
        public override void Dispose()
        {
            _followerFundsManagementService.IsReadyChanged -= RaiseCommandCanExecuteChanged;
            AddFundsCommand.Dispose();
            OpenAmountTooltipCommand.Dispose();
            base.Dispose();
        }
    }
}
