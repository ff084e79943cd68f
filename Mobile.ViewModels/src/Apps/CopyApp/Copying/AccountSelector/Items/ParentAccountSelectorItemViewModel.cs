/*
 * Shows one of the user's trading accounts as a selectable parent account in the copy account
 * selector. Three calculated fields hold its state, and each is refreshed by its own trigger.
 * Account.Updated refreshes the title and details, a profile update refreshes the confirmation
 * flag, and a culture change refreshes only the details. Two commands open the
 * confirmation-required dialog, one for selecting the account and one for interacting with
 * strategies. Dispose undoes the three subscriptions and disposes both commands.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    [Export(InstanceKind.MultiInstance, "Copy", typeof(IParentAccountSelectorItemViewModel))]
    public sealed class ParentAccountSelectorItemViewModel : ViewModel, IParentAccountSelectorItemViewModel, ICurrentCultureChangedListener
    {
        private readonly ICIdLoggedInUserService _cIdLoggedInUserService;
        private readonly ICIdTraderAccountDisplayTextProvider _cIdTraderAccountDisplayTextProvider;
        private readonly ICopyAccountAvailabilityProvider _copyAccountAvailabilityProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICalculatedField<string> _detailsField;
        private readonly ICalculatedField<bool> _isConfirmationRequired;
        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ICalculatedField<string> _titleField;

        public ParentAccountSelectorItemViewModel(
            ICIdTraderAccount cIdTraderAccount,
            ICIdTraderAccountDisplayTextProvider cIdTraderAccountDisplayTextProvider,
            IMoneyFormatter moneyFormatter,
            ICurrentCultureService currentCultureService,
            IBuildConfiguration buildConfiguration,
            ICIdLoggedInUserService cIdLoggedInUserService,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IConfirmationRequiredDialogService confirmationRequiredDialogService,
            ICopyAccountAvailabilityProvider copyAccountAvailabilityProvider)
        {
            _cIdTraderAccountDisplayTextProvider = cIdTraderAccountDisplayTextProvider;
            _moneyFormatter = moneyFormatter;
            _currentCultureService = currentCultureService;
            _cIdLoggedInUserService = cIdLoggedInUserService;
            _copyAccountAvailabilityProvider = copyAccountAvailabilityProvider;

            Account = cIdTraderAccount;
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), CalculateTitle);
            _detailsField = CalculatedFields.CreateCalculatedField(this, nameof(Details), CalculateDetails);
            // The build configuration is captured by the lambda rather than kept in a field; only
            // this calculation reads it.
            _isConfirmationRequired = CalculatedFields.CreateCalculatedField(this, nameof(IsConfirmationRequired), () => CalculateIsConfirmationRequired(buildConfiguration));

            ConfirmationRequiredCommand = asyncMobileRelayCommandFactory.Create(async () =>
            {
                // Both dialogs run with PublicCancellationToken.None, so no token from this view
                // model can cancel them once shown.
                await confirmationRequiredDialogService.ShowForSelect(PublicCancellationToken.None);
            });

            ConfirmationRequiredForInteractWithStrategiesCommand = asyncMobileRelayCommandFactory.Create(async () =>
            {
                await confirmationRequiredDialogService.ShowForInteractWithStrategies(PublicCancellationToken.None);
            });

            // Read once here and never refreshed, unlike the calculated fields, so a later change
            // to the account's IsLive is not reflected.
            IsLive = cIdTraderAccount.IsLive;

            Account.Updated += OnAccountUpdated;
            _cIdLoggedInUserService.ProfileUpdated += OnProfileUpdated;
            // Registering this view model makes OnCurrentCultureChanged run on culture changes
            // until Dispose removes it.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        public void OnCurrentCultureChanged()
        {
            // Only the details are refreshed on a culture change; they contain the formatted
            // balance and a localized label.
            _detailsField.Refresh();
        }

        public Domain.CId.Account.ICIdTraderAccount Account { get; }

        public bool IsLive { get; }

        public bool IsConfirmationRequired => _isConfirmationRequired.Value;
        public IAsyncMobileCommand ConfirmationRequiredCommand { get; }
        public string Title => _titleField.Value;
        public string Details => _detailsField.Value;
        public IAsyncMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }

        private bool CalculateIsConfirmationRequired(IBuildConfiguration buildConfiguration)
        {
            // With broker OAuth enabled the account never needs confirmation, whatever the
            // availability provider would report.
            if (buildConfiguration.IsBrokerOAuthEnabled) return false;

            return _copyAccountAvailabilityProvider.ShouldDisableNotConfirmedAccount(Account);
        }

        private string CalculateDetails()
        {
            var traderLoginAndType = _cIdTraderAccountDisplayTextProvider.GetDetailsTextForCopy(Account) +";";
            // A missing balance shows as "-" instead of a formatted amount. Otherwise the amount
            // uses the deposit currency and its digit count.
            var balanceText = Account.Balance == null ? "-" : _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(Account.Balance.Value, Account.DepositCurrency, Account.DepositCurrencyDigits);

            // The non-breaking space keeps the balance label and its value on one line.
            var balanceWithText = MobileStrings.BalanceColon + "\u00A0" + balanceText + ";";

            // For details text D and no balance, this yields "D; " followed by the balance label,
            // a non-breaking space and "-;".
            return traderLoginAndType + " " +  balanceWithText;
        }

        private void OnAccountUpdated()
        {
            _titleField.Refresh();
            _detailsField.Refresh();
        }

        private string CalculateTitle()
        {
            return _cIdTraderAccountDisplayTextProvider.GetTitleText(Account);
        }

        private void OnProfileUpdated()
        {
            // A profile update recalculates only the confirmation flag; the title and details are
            // left to Account.Updated.
            _isConfirmationRequired.Refresh();
        }

        public void Dispose()
        {
            // Every subscription made in the constructor is undone here, so the account, the
            // logged-in user service and the culture service stop calling into this view model.
            Account.Updated -= OnAccountUpdated;
            _cIdLoggedInUserService.ProfileUpdated -= OnProfileUpdated;
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            ConfirmationRequiredCommand.Dispose();
            ConfirmationRequiredForInteractWithStrategiesCommand.Dispose();
        }
    }
}
