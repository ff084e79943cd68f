/*
 * Decides whether to ask the user about US residency and acts on the answer. GeoIP country
 * changes, first-account confirmation and derived classes all call TryShowAgreementConfirmation,
 * which starts one singular async operation running AskConfirmationIfNeededAsync. That method
 * checks the stored answer, readiness, GeoIP country and pending confirmations in order before it
 * shows a dialog. A "no" is saved and ends in ready, and a "yes" is saved and closes the app.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Application;
using Mobile.Domain.Async;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.Connection;
using Mobile.Domain.Persistence;
using Mobile.Domain.Services;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Services.UsaResidency
{
	public abstract partial class UsaResidentConfirmationServiceBase : ReadyStatusProviderBase, IUsaResidentConfirmationService, IDisposable
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UsaResidentConfirmationServiceBase));
		/// <summary>
		/// A GeoIP result matches the USA if either its ISO code or its country name equals these
		/// values.
		/// </summary>
		public const string UsCountryCode = "US";
		public const string UsCountryName = "United States of America";
		private readonly ICIdLoggedInUserService _currentProfileProvider;
		private readonly IDialogService _dialogService;
		private readonly IFirstAvailableAccountLoggedInService _firstAvailableAccountLoggedInService;
		private readonly IGeoIpCountryRepository _geoIpCountryRepository;
		private readonly IKillApplicationService _killApplicationService;
		private readonly IPersistenceService _persistenceService;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly IUsaResidencyPersistenceService _usaResidencyPersistenceService;
		/// <summary>
		/// Built in the constructor around AskConfirmationIfNeededAsync; every trigger starts this
		/// operation instead of calling the method directly.
		/// </summary>
		protected readonly ISingularAsyncOperation ShowAgreementConfirmationOperation;

		protected UsaResidentConfirmationServiceBase(IGeoIpCountryRepository geoIpCountryRepository, IDialogService dialogService, IKillApplicationService killApplicationService,
			ISingularAsyncOperationFactory singularAsyncOperationFactory, IUIThreadDispatcher uiThreadDispatcher, IUsaResidencyPersistenceService usaResidencyPersistenceService,
			ICIdLoggedInUserService currentProfileProvider, IPersistenceService persistenceService, IFirstAvailableAccountLoggedInService firstAvailableAccountLoggedInService)
			: base(ThreadKind.MainThread)
		{
			_geoIpCountryRepository = geoIpCountryRepository;
			_dialogService = dialogService;
			_killApplicationService = killApplicationService;
			_uiThreadDispatcher = uiThreadDispatcher;
			_usaResidencyPersistenceService = usaResidencyPersistenceService;
			_currentProfileProvider = currentProfileProvider;
			_persistenceService = persistenceService;
			ShowAgreementConfirmationOperation = singularAsyncOperationFactory.Create(
				nameof(UsaResidentConfirmationServiceBase), AskConfirmationIfNeededAsync);
			_geoIpCountryRepository.GeoIpCountryChanged += OnGeoIpCountryRepositoryCountryChanged;
			_firstAvailableAccountLoggedInService = firstAvailableAccountLoggedInService;
			_firstAvailableAccountLoggedInService.Confirmed += OnFirstAvailableAccountLoggedInServiceConfirmed;
		}

		private void OnGeoIpCountryRepositoryCountryChanged()
		{
			TryShowAgreementConfirmation(nameof(OnGeoIpCountryRepositoryCountryChanged));
		}

		private void OnFirstAvailableAccountLoggedInServiceConfirmed()
		{
			TryShowAgreementConfirmation(nameof(OnFirstAvailableAccountLoggedInServiceConfirmed));
		}

		/// <summary>
		/// CallerMemberName fills trigger with the calling member's name when no argument is given,
		/// so the log shows what started the check.
		/// </summary>
		protected void TryShowAgreementConfirmation([CallerMemberName] string trigger = "")
		{
			_logger.Info("TryShowAgreementConfirmation " + trigger);
			ShowAgreementConfirmationOperation.Start();
		}

		private async Task AskConfirmationIfNeededAsync(IPublicCancellationToken cancellationToken)
		{
			// A stored "not from USA" is checked before IsReady, so it always marks the service
			// ready without any country lookup.
			if (_usaResidencyPersistenceService.IsUserFromUsa == false)
			{
				_logger.Info("As memento says, user is not from USA");
				IsReady = true;
				return;
			}

			if (IsReady)
			{
				return;
			}

			// With no GeoIP country yet nothing is decided, and the GeoIpCountryChanged handler
			// runs the check again later.
			if (_geoIpCountryRepository.GeoIpCountry == null)
			{
				return;
			}

			// A stored "resident" answer skips the dialog and goes straight to the notice and app
			// shutdown.
			if (_usaResidencyPersistenceService.IsUserFromUsa == true)
			{
				await ExecuteIsResident(cancellationToken);
				return;
			}

			// True when the GeoIP country matches by code or by name and the logged-in user is not
			// the one exempt account. A null user also counts as not exempt.
			var showResidentConfirmation = (_geoIpCountryRepository.GeoIpCountry?.CountryIsoCode == UsCountryCode
				|| _geoIpCountryRepository.GeoIpCountry?.CountryName == UsCountryName)
				&& _currentProfileProvider.LoggedInUser?.Email != "apple+review+test@company.example";

			if (!showResidentConfirmation)
			{
				IsReady = true;
				return;
			}

			// The Confirmed event of this service starts the check again once the pending
			// confirmation is done.
			if (_firstAvailableAccountLoggedInService.NeedsConfirmation)
			{
				return;
			}

			// Derived classes return true while another view must come first. The check then ends
			// without readiness and waits for a later trigger.
			if (await ShowsAuthenticationOrConfirmationView())
			{
				return;
			}

			// Checked again because the stored answer can change while the awaited call above
			// runs.
			if (_usaResidencyPersistenceService.IsUserFromUsa == true)
			{
				await ExecuteIsResident(cancellationToken);
				return;
			}

			var dialogResult = await _dialogService.ShowUsaResidencyConfirmationAsync(string.Empty, MobileStrings.UsResidentConfirmation_ConfirmationText, MobileStrings.UsResidentConfirmation_IAmAUsResident, MobileStrings.UsResidentConfirmation_IAmNotAUsResident, cancellationToken);

			_logger.Info($"US residency confirmation result: dialog: {dialogResult.IsSuccess}, dialog value: {dialogResult.Value}");

			// A failed or cancelled dialog matches neither branch, so IsReady stays false and a
			// later trigger asks again.
			if (dialogResult.SucceededWith(false))
			{
				await ExecuteIsNotResident(cancellationToken);
			}
			else if (dialogResult.SucceededWith(true))
			{
				await ExecuteIsResident(cancellationToken);
			}
		}

		protected abstract Task<bool> ShowsAuthenticationOrConfirmationView();

		/// <summary>
		/// Saves only when the stored answer is missing or true. It then shows the message and
		/// marks the service ready after the message is dismissed.
		/// </summary>
		private async Task ExecuteIsNotResident(IPublicCancellationToken cancellationToken)
		{
			if (!_usaResidencyPersistenceService.IsUserFromUsa.HasValue || _usaResidencyPersistenceService.IsUserFromUsa.Value == true)
			{
				_usaResidencyPersistenceService.IsUserFromUsa = false;
				await _persistenceService.SaveAsync();
			}

			await _dialogService.ShowUsaResidencyMessageBoxAsync(string.Empty, MobileStrings.UsResidentConfirmation_IsNotResidentMessage, MobileStrings.OK, cancellationToken);

			IsReady = true;
		}

		/// <summary>
		/// US residents are not served: the answer is stored, the notice is shown and the app is
		/// closed once it is dismissed.
		/// </summary>
		private async Task ExecuteIsResident(IPublicCancellationToken cancellationToken)
		{
			if (_usaResidencyPersistenceService.IsUserFromUsa != true)
			{
				_usaResidencyPersistenceService.IsUserFromUsa = true;
				await _persistenceService.SaveAsync();
			}

			await _dialogService.ShowUsaResidencyMessageBoxAsync(string.Empty, MobileStrings.UsResidentConfirmation_IsNotResidentMessage, MobileStrings.OK, cancellationToken);

			// The shutdown is queued on the UI thread and not awaited, so this method returns
			// before it runs.
			_uiThreadDispatcher.ExecuteAsync(() => { _killApplicationService.KillApplication(); });
		}

		/// <summary>
		/// Removes both event handlers added in the constructor and disposes the singular
		/// operation; derived overrides can extend this.
		/// </summary>
		public virtual void Dispose()
		{
			_geoIpCountryRepository.GeoIpCountryChanged -= OnGeoIpCountryRepositoryCountryChanged;
			_firstAvailableAccountLoggedInService.Confirmed -= OnFirstAvailableAccountLoggedInServiceConfirmed;
			ShowAgreementConfirmationOperation.Dispose();
		}
	}
}
