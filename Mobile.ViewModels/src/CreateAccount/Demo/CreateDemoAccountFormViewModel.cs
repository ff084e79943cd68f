/*
 * Drives the demo account creation form on top of the shared create-account form base. It owns a
 * deposit sub-view-model that is rebuilt for each currency. It keeps a one-line summary of
 * arrangement type, deposit and leverage. When the user creates the account, it sends the chosen
 * values to the demo trader account controller. The deposit view model is registered as a
 * validation child, so its errors feed HasErrors, which gates the create command. The summary is
 * refreshed by value changes on the deposit and advanced-settings view models and by currency
 * changes.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Events;
using Mobile.Domain.Analytic;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
   [Export(typeof(ICreateDemoAccountFormViewModel), InstanceKind.Transient)]
   public class CreateDemoAccountFormViewModel : CreateAccountFormViewModel, ICreateDemoAccountFormViewModel
   {
      private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
      private readonly ICreateDemoTraderAccountController _createDemoTraderAccountController;
      private readonly IFactory<string, IDepositViewModel> _depositViewModelFactory;
      private readonly IMoneyFormatter _moneyFormatter;
      /// <summary>
      /// Calculated field that produces Summary from FormatSummary and re-runs it when Refresh is
      /// called.
      /// </summary>
      private readonly ICalculatedField<string> _summary;
      private IDepositViewModel _depositViewModel;

      /// <summary>
      /// The default leverage provider is built from the same demo properties storage that is
      /// passed to the base. The form's default leverage therefore comes from the stored value, and
      /// a stored value of zero or below gives no default.
      /// </summary>
      public CreateDemoAccountFormViewModel(ICreateAccountSettings createDemoAccountSettings, ICreateDemoTraderAccountController createAccountController,
         ICreateDemoAccountPropertiesStorage createAccountDemoPropertiesStorage, ICreateDemoAccountMessages createDemoAccountMessages,
         IDefaultCurrencyDetectingServiceForDemoAccount defaultCurrencyDetectingServiceForDemoAccount, IFactory<string, IDepositViewModel> depositViewModelFactory,
         IConnectionManager connectionManager, IFullScreenProgressService fullScreenProgressService, IDialogService dialogService, IAccountCreatedEventSource accountCreatedEventSource,
         INavigationService navigationService, IAnalyticService analyticService, IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
         ICreateDemoAccountLeveragesValueSource leveragesValueSource, IFactory<ICreateDemoAccountPropertiesStorage, ICreateDemoAccountDefaultLeverageProvider> createDemoAccountDefaultLeverageProvider,
         IMoneyFormatter moneyFormatter, ISharingAccountsNotificationService sharingAccountsNotificationService, IValidationAdapterFactory validationAdapterFactory,
         IAmplitudeAnalyticsService amplitudeAnalyticsService) : base(createDemoAccountSettings, createAccountController, createAccountDemoPropertiesStorage, createDemoAccountMessages,
         defaultCurrencyDetectingServiceForDemoAccount, connectionManager, fullScreenProgressService, dialogService, navigationService,
         accountCreatedEventSource, analyticService, advancedAccountSettingsViewModelFactory, leveragesValueSource,
         createDemoAccountDefaultLeverageProvider.Create(createAccountDemoPropertiesStorage), sharingAccountsNotificationService, validationAdapterFactory)
      {
         _depositViewModelFactory = depositViewModelFactory;
         _moneyFormatter = moneyFormatter;
         _amplitudeAnalyticsService = amplitudeAnalyticsService;
         _createDemoTraderAccountController = createAccountController;
         // If the base has already set Currency, a deposit view model exists before the summary
         // field is built. Otherwise none is created until a currency change arrives.
         RecreateDepositViewModel();

         _summary = CalculatedFields.CreateCalculatedField(this, nameof(Summary), FormatSummary);
         // Changes to leverage or arrangement in the advanced settings alter the summary text, so
         // they trigger a refresh. Dispose removes this handler.
         AdvancedAccountSettingsViewModel.ValueChanged += RefreshSummary;
      }

      public override string Summary => _summary.Value;

      public IDepositViewModel DepositViewModel
      {
         get => _depositViewModel;
         private set
         {
            // Reassigning the same instance raises no PropertyChanged.
            if (_depositViewModel == value)
               return;

            _depositViewModel = value;
            RaisePropertyChanged(nameof(DepositViewModel));
         }
      }

      protected override void OnErrorsChanged()
      {
         base.OnErrorsChanged();

         // Validation errors, including those from the deposit child, change whether creation is
         // possible, so the command's enabled state is re-evaluated.
         CreateAccountCommand.RaiseCanExecuteChanged();
      }

      private void RefreshSummary()
      {
         _summary.Refresh();
      }

      private string FormatSummary()
      {
         // With no currency there is no deposit view model, so the summary is empty.
         if (DepositViewModel == null)
            return string.Empty;

         var deposit = DepositViewModel.Value;
         var balanceAsString = _moneyFormatter.FormatWithPrefixAsSign(deposit, Currency);

         var accountArrangementType = AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value;
         var leverage = AdvancedAccountSettingsViewModel.Leverage.Value;
         // The leverage is shown as a ratio. For example, leverage 100 ends the summary with
         // "1:100".
         return $"{accountArrangementType}, {balanceAsString}, 1:{leverage}";
      }

      protected override void OnCreateAccount()
      {
         // Logged before the request is handed to the controller.
         _amplitudeAnalyticsService.LogEvent("OpenDemoAccountButton", null);
         // Reads the deposit, leverage, arrangement type and swap-free flag as they are at the
         // moment of the click. It adds the broker name and plant from the settings and marks the
         // creation as manual by the user.
         _createDemoTraderAccountController.Create(DepositViewModel.Value, Currency.NotNull(), AdvancedAccountSettingsViewModel.Leverage.Value,
            AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value, AdvancedAccountSettingsViewModel.IsSwapFree, AccountCreationReason.ManuallyByUser,
            _settings.BrokerName, _settings.PlantId);
      }

      protected override bool CanCreateAccount()
      {
         // Any validation error blocks creation, on top of the base conditions.
         return !HasErrors && base.CanCreateAccount();
      }

      protected override void OnCurrencyChanged(string latestValue)
      {
         // The base runs first, so Currency already holds the new value when the deposit view
         // model is rebuilt for it.
         base.OnCurrencyChanged(latestValue);
         RecreateDepositViewModel();
         _summary.Refresh();
      }

      private void RecreateDepositViewModel()
      {
         var latestDeposit = default(decimal);
         // Records whether a previous deposit view model existed, so its amount can be carried
         // over. On the first creation the factory's default amount is kept.
         var itWasNotNull = DepositViewModel;
         if (DepositViewModel != null)
         {
            latestDeposit = DepositViewModel.Value;
            // The old instance is detached from summary refreshes and validation before it is
            // disposed, so it stops affecting Summary and HasErrors.
            DepositViewModel.ValueChanged -= RefreshSummary;

            RemoveChildrenFromValidation(DepositViewModel);
            DepositViewModel.Dispose();
         }

         // A deposit view model can only be created for a currency.
         if (Currency == null)
            return;

         DepositViewModel = _depositViewModelFactory.Create(Currency);
         DepositViewModel.ValueChanged += RefreshSummary;
         AddChildrenForValidation(DepositViewModel);
         // The entered amount carries over unchanged. For example, switching currency with 5000
         // entered keeps 5000, with no conversion.
         if (itWasNotNull != null)
            DepositViewModel.Value = latestDeposit;
      }

      /// <summary>
      /// Releases the deposit view model and detaches the summary refresh from both sources before
      /// the base cleans up.
      /// </summary>
      public override void Dispose()
      {
         if (DepositViewModel != null)
         {
            DepositViewModel.Dispose();
            DepositViewModel.ValueChanged -= RefreshSummary;
         }

         AdvancedAccountSettingsViewModel.ValueChanged -= RefreshSummary;
         base.Dispose();
      }
   }
}
