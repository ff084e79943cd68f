/*
 * Backs the live-account creation form. It extends the shared create-account form with a summary
 * line and a leverage info message, and on submit hands the chosen values to the live trader
 * account controller. FormatSummary builds the summary as a calculated field. The field is
 * refreshed when the advanced settings raise ValueChanged or the currency changes, so it follows
 * both inputs. The info message visibility comes from a value source made for this form and
 * wrapped for thread-safe binding. Dispose undoes the ValueChanged subscription and disposes that
 * wrapper before the base class tears down the rest.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Account;
using Mobile.Domain.Account.Events;
using Mobile.Domain.Analytic;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Services;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Progress;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.CreateAccount.Live
{
	/// <summary>
	/// Registered per dependency under both the interface and the concrete type, so each resolution
	/// builds a new form with its own subscriptions and its own visibility source.
	/// </summary>
	[Export(InstanceKind.InstancePerDependency, typeof(ICreateLiveAccountFormViewModel), typeof(CreateLiveAccountFormViewModel))]
	public class CreateLiveAccountFormViewModel : CreateAccountFormViewModel, ICreateLiveAccountFormViewModel
	{
		[NotNull] private readonly IAmplitudeAnalyticsService _amplitudeAnalyticsService;
		[NotNull] private readonly ICreateLiveTraderAccountController _createLiveTraderAccountController;
		/// <summary>
		/// Holds the summary built by FormatSummary; Summary reads its value and RefreshSummary
		/// asks it to recalculate.
		/// </summary>
		[NotNull] private readonly ICalculatedField<string> _summaryField;
		[NotNull] private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;

		/// <summary>
		/// The default-leverage provider is built here from the same properties storage that is
		/// passed to the base, so both work from the same stored live-account properties. The
		/// controller goes to the base and is also kept locally for OnCreateAccount.
		/// </summary>
		public CreateLiveAccountFormViewModel([NotNull] ICreateAccountSettings createAccountSettings,
			[NotNull] ICreateLiveAccountPropertiesStorage createLiveAccountPropertiesStorage,
			[NotNull] ICreateLiveAccountMessages createLiveAccountMessages,
			[NotNull] IDefaultCurrencyDetectingServiceForLiveAccount defaultCurrencyDetectingServiceForLiveAccount,
			[NotNull] IConnectionManager connectionManager,
			[NotNull] IFullScreenProgressService fullScreenProgressService, [NotNull] IDialogService dialogService,
			[NotNull] ICreateLiveTraderAccountController createLiveTraderAccountController,
			[NotNull] IFactory<ICreateLiveAccountLeverageInfoMessageVisibilityValueSource>
				leverageInfoMessageVisibilityValueSourceFactory,
			[NotNull] INavigationService navigationService,
			[NotNull] IAccountCreatedEventSource accountCreatedEventSource, [NotNull] IAnalyticService analyticService,
			[NotNull] IAdvancedAccountSettingsViewModelFactory advancedAccountSettingsViewModelFactory,
			[NotNull] ICreateLiveAccountLeveragesValueSource leveragesValueSource,
			[NotNull] IFactory<ICreateLiveAccountPropertiesStorage, ICreateLiveAccountDefaultLeverageProvider>
				createLiveAccountDefaultLeverageProvider,
			[NotNull] ISymbolNameTranslatorService symbolNameTranslatorService,
			[NotNull] ISharingAccountsNotificationService sharingAccountsNotificationService,
			[NotNull] IValidationAdapterFactory validationAdapterFactory,
			[NotNull] IAmplitudeAnalyticsService amplitudeAnalyticsService) : base(createAccountSettings,
			createLiveTraderAccountController, createLiveAccountPropertiesStorage, createLiveAccountMessages,
			defaultCurrencyDetectingServiceForLiveAccount, connectionManager, fullScreenProgressService,
			dialogService, navigationService, accountCreatedEventSource, analyticService,
			advancedAccountSettingsViewModelFactory, leveragesValueSource,
			createLiveAccountDefaultLeverageProvider.Create(createLiveAccountPropertiesStorage),
			sharingAccountsNotificationService, validationAdapterFactory)
		{
			_createLiveTraderAccountController = createLiveTraderAccountController;
			_symbolNameTranslatorService = symbolNameTranslatorService;
			_amplitudeAnalyticsService = amplitudeAnalyticsService;
			// The factory makes a new visibility source for each form, and this form owns the
			// thread-safe wrapper around it and disposes it.
			IsLeverageInfoMessageVisible =
				leverageInfoMessageVisibilityValueSourceFactory.Create().ToThreadSafeViewModel();
			_summaryField = CalculatedFields.CreateCalculatedField(this, nameof(Summary), FormatSummary);
			// The subscription comes after the field is created, so RefreshSummary never runs
			// before _summaryField is set.
			AdvancedAccountSettingsViewModel.ValueChanged += RefreshSummary;
		}

		public override string Summary => _summaryField.Value;

		public IThreadSafeValueSourceViewModel<bool> IsLeverageInfoMessageVisible { get; }

		private void RefreshSummary()
		{
			_summaryField.Refresh();
		}

		/// <summary>
		/// Returns empty text until a currency is chosen. Example: arrangement type Standard, the
		/// currency translated to EUR and leverage 100 give "Standard, EUR, 1:100".
		/// </summary>
		private string FormatSummary()
		{
			if (Currency == null)
				return string.Empty;
			var accountCategory = AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value;
			var leverage = AdvancedAccountSettingsViewModel.Leverage.Value;
			var translatedCurrency = _symbolNameTranslatorService.Translate(Currency, true);
			return $"{accountCategory}, {translatedCurrency}, 1:{leverage}";
		}

		/// <summary>
		/// Runs the base handling first, then rebuilds the summary so it shows the new currency.
		/// </summary>
		protected override void OnCurrencyChanged(string latestValue)
		{
			base.OnCurrencyChanged(latestValue);
			RefreshSummary();
		}

		/// <summary>
		/// Sends the form's currency, leverage, arrangement type and swap-free choice to the
		/// controller, together with the broker name and plant id from the base's _settings.
		/// </summary>
		protected override void OnCreateAccount()
		{
			_amplitudeAnalyticsService.LogEvent("OpenLiveAccountButton");
			// Currency can be null while the form is incomplete, hence NotNull; the false flag and
			// the manual reason are fixed for this form.
			_createLiveTraderAccountController.Create(Currency.NotNull(),
				AdvancedAccountSettingsViewModel.Leverage.Value, AdvancedAccountSettingsViewModel.SelectedAccountArrangementType.Value,
				AdvancedAccountSettingsViewModel.IsSwapFree, false, AccountCreationReason.ManuallyByUser, _settings.BrokerName,
				_settings.PlantId);
		}

		/// <summary>
		/// Unsubscribes first so that a late ValueChanged cannot refresh the summary of a disposed
		/// form, then disposes the owned wrapper, then the base.
		/// </summary>
		public override void Dispose()
		{
			AdvancedAccountSettingsViewModel.ValueChanged -= RefreshSummary;
			IsLeverageInfoMessageVisible.Dispose();
			base.Dispose();
		}
	}
}
