/*
 * Base view model for an account-creation form: it holds the chosen deposit currency, exposes a
 * create command, and reacts to the create-account controller's outcome. The initial currency
 * comes from stored properties, then from the default-currency detecting service, or later once
 * that service reports ready. CreateAccount validates the form, shows a full-screen loader, marks
 * the form busy and hands off to the subclass's OnCreateAccount. The controller's Succeeded and
 * Failed events act only while that busy flag is set. Dispose removes every event subscription the
 * constructor makes.
 */
namespace Mobile.ViewModels.CreateAccount
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using Core.Binding;
	using Core.Binding.Core;
	using Core.Container.Attributes;
	using Core.Tools.Cancellation;
	using Domain.Account;
	using Domain.Account.Events;
	using Domain.Analytic;
	using Domain.Analytic.Events;
	using Domain.CId.Account;
	using Domain.Connection;
	using Domain.ValueSources;
	using Instrumentation.Threading;
	using LocalizedStrings;
	using MobileRelayCommand = Commands.MobileRelayCommand;
	using Services.Dialogs;
	using Services.Navigation;
	using Services.Progress;
	using Validation;
	using Apps.TradeApp.TradeTabs;

	public abstract class CreateAccountFormViewModel : ViewModelWithPropagatedValidation, ICreateAccountFormViewModel
	{
		private readonly IAccountCreatedEventSource _accountCreatedEventSource;
		private readonly IAnalyticService _analyticService;
		private readonly IConnectionManager _connectionManager;
		private readonly ICreateAccountController _createAccountController;
		private readonly ICreateAccountMessages _createAccountMessages;
		private readonly ICreateAccountPropertiesStorage _createAccountPropertiesStorage;
		private readonly IMobileThreadSafeField<string> _currencyField;
		private readonly IDefaultCurrencyDetectingService _defaultCurrencyDetectingService;
		private readonly IDialogService _dialogService;
		private readonly IFullScreenProgressService _fullScreenProgressService;
		private readonly INavigationService _navigationService;
		protected readonly ICreateAccountSettings _settings;
		/// <summary>
		/// Set by CreateAccount and cleared on success; controller results arriving while it is
		/// false are ignored by both handlers.
		/// </summary>
		private bool _isBusyCreatingAccount;
		private IProgressItem _progressItem;

		protected CreateAccountFormViewModel(
			ICreateAccountSettings createAccountSettings,
			ICreateAccountController createAccountController,
			ICreateAccountPropertiesStorage createAccountPropertiesStorage,
			ICreateAccountMessages createAccountMessages,
			IDefaultCurrencyDetectingService defaultCurrencyDetectingService,
			IConnectionManager connectionManager,
			IFullScreenProgressService fullScreenProgressService,
			IDialogService dialogService,
			INavigationService navigationService,
			IAccountCreatedEventSource accountCreatedEventSource,
			IAnalyticService analyticService,
			IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
			IValueSource<int[]> leveragesValueSource,
			ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider,
			ISharingAccountsNotificationService sharingAccountsNotificationService,
			IValidationAdapterFactory validationAdapterFactory)
			: base(validationAdapterFactory)
		{
			_accountCreatedEventSource = accountCreatedEventSource;
			_settings = createAccountSettings;
			_createAccountPropertiesStorage = createAccountPropertiesStorage;
			_createAccountMessages = createAccountMessages;
			_defaultCurrencyDetectingService = defaultCurrencyDetectingService;
			_connectionManager = connectionManager;
			_fullScreenProgressService = fullScreenProgressService;
			_dialogService = dialogService;
			_navigationService = navigationService;
			_createAccountController = createAccountController;
			_analyticService = analyticService;

			_createAccountController.IsReadyChanged += RaiseCanCreateAccountChanged;
			// Must be assigned before GetDefaultCurrency runs, because that method checks the
			// stored currency against this list.
			Currencies = _settings.DepositCurrencies;

			string defaultCurrency = GetDefaultCurrency();
			_currencyField = MobileThreadSafeFields.CreateMutable(this, defaultCurrency, OnCurrencyChanged);

			// No currency could be chosen yet, so SetDefaultCurrencyIfNeeded waits for the
			// detecting service to become ready and fills it in then.
			if (defaultCurrency == null)
				_defaultCurrencyDetectingService.IsReadyChanged += SetDefaultCurrencyIfNeeded;

			_createAccountController.Succeeded += OnCreateAccountSucceeded;
			_createAccountController.Failed += OnCreateAccountControllerFailed;

			// The command is enabled by CanCreateAccount, and is re-queried whenever controller
			// readiness or the currency changes.
			CreateAccountCommand = new MobileRelayCommand(CreateAccount, CanCreateAccount);

			AdvancedAccountSettingsViewModel = advancedAccountSettingsViewModelFactory.Create(_settings, leveragesValueSource, createAccountDefaultLeverageProvider, createAccountPropertiesStorage);
		}

		public IMobileCommand CreateAccountCommand { get; }

		public IEnumerable<string> Currencies { get; }

		public string Currency
		{
			get => _currencyField.Get();
			set => _currencyField.Set(value);
		}

		public IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

		public abstract string Summary { get; }

		/// <summary>
		/// Both conditions must hold: the controller is ready and a currency has been picked;
		/// overrides can add further conditions.
		/// </summary>
		protected virtual bool CanCreateAccount() => _createAccountController.IsReady
													 && Currency != null;

		protected virtual void OnCurrencyChanged(string latestValue)
		{
			// Persisting the choice means a later form finds it first in GetDefaultCurrency,
			// provided it is still in Currencies.
			_createAccountPropertiesStorage.Currency = latestValue;
			RaiseCanCreateAccountChanged();
		}

		private void OnCreateAccountSucceeded(AccountCreatedArgs accountCreatedArgs)
		{
			// Ignore success events unless this form started a creation.
			if (!_isBusyCreatingAccount)
				return;

			_isBusyCreatingAccount = false;
			// Stops the loader that CreateAccount displayed.
			_progressItem?.Stop();

			ICIdTraderAccount credentials = accountCreatedArgs.TraderAccount;
			// Logs in with the new credentials, announces the new account and tracks an account
			// switch, then resets navigation to the trade app.
			_connectionManager.LoginToServerWithCreatedAccount(credentials);

			_accountCreatedEventSource.Raise(new AccountCreatedEventArgs(credentials));
			RaiseAccountSwitchedEventSource(credentials);

			var tabParameters = new TradeAppViewModelParameters();
			_navigationService.SetBackStack(typeof(TradeAppViewModel), tabParameters);
		}

		private void RaiseAccountSwitchedEventSource(ICIdTraderAccount credentials)
		{
			_analyticService.Track(new MobileAccountSwitchedAnalyticEvent(credentials.TraderId, credentials.Environment));
		}

		private Task ShowErrorMessage(string title, string description) =>
			_dialogService.ShowMessageBoxAsync(title, description, MobileStrings.OK, PublicCancellationToken.None);

		/// <summary>
		/// async void because it is an event handler, so it cannot be awaited. The busy flag is
		/// left set here.
		/// </summary>
		private async void OnCreateAccountControllerFailed(CreateAccountError createAccountError)
		{
			if (!_isBusyCreatingAccount)
				return;

			_progressItem?.Stop();

			// ConnectionIsNotEstablished gets its own title and message; every other error shows
			// the generic Error title with ICreateAccountMessages.CanNotCreateAccount.
			string title = (createAccountError == CreateAccountError.ConnectionIsNotEstablished)
				? MobileStrings.Error_WithExclamationPoint
				: MobileStrings.Error;

			string description = (createAccountError == CreateAccountError.ConnectionIsNotEstablished)
				? MobileStrings.CouldNotCreateAccountErrorCode2
				: _createAccountMessages.CanNotCreateAccount;

			await ShowErrorMessage(title, description);
		}

		private void RaiseCanCreateAccountChanged() => CreateAccountCommand.RaiseCanExecuteChanged();

		private string GetDefaultCurrency()
		{
			// Example: stored "EUR" that is in Currencies returns "EUR". A stored value not in the
			// list falls through to the detector, and returns null if the detector is not ready
			// yet.
			if (_createAccountPropertiesStorage.Currency != null && Currencies.Contains(_createAccountPropertiesStorage.Currency))
				return _createAccountPropertiesStorage.Currency;

			if (!_defaultCurrencyDetectingService.IsReady)
				return null;

			return _defaultCurrencyDetectingService.DetectDefaultCurrency();
		}

		private void SetDefaultCurrencyIfNeeded()
		{
			if (!_defaultCurrencyDetectingService.IsReady)
				return;

			// Unsubscribes before assigning, so the detected currency is applied only once.
			_defaultCurrencyDetectingService.IsReadyChanged -= SetDefaultCurrencyIfNeeded;
			Currency = _defaultCurrencyDetectingService.DetectDefaultCurrency();
		}

		private void CreateAccount()
		{
			// Validation runs first; any error returns before the busy flag or the loader is set,
			// so a later controller event would be ignored.
			RefreshErrors();

			if (HasErrors)
				return;

			_isBusyCreatingAccount = true;
			_progressItem = _fullScreenProgressService.DisplayLoader();

			OnCreateAccount();
		}

		protected abstract void OnCreateAccount();

		/// <summary>
		/// Mirrors the constructor's subscriptions. The currency-detector unsubscribe is harmless
		/// if it was never added or was already removed.
		/// </summary>
		public override void Dispose()
		{
			_createAccountController.Succeeded -= OnCreateAccountSucceeded;
			_createAccountController.Failed -= OnCreateAccountControllerFailed;

			_createAccountController.IsReadyChanged -= RaiseCanCreateAccountChanged;
			_defaultCurrencyDetectingService.IsReadyChanged -= SetDefaultCurrencyIfNeeded;

			AdvancedAccountSettingsViewModel.Dispose();
			CreateAccountCommand.Dispose();

			_progressItem?.Dispose();
			_currencyField.Dispose();
			base.Dispose();
		}
	}
}
