/*
 * Keeps the app's display language and the user's profile language in step in both directions.
 * Profile updates, logins and StartLoadingLanguageFromProfileIfRequired all read the profile's
 * two-letter code, map it to a culture through the language repository and apply it when it
 * differs from the current one. A culture change made by the user sets _hasPendingLanguageUpdate
 * and starts the save operation, which writes the current culture's code back to the profile.
 * While that flag is set, loading from the profile is skipped, so the profile value cannot
 * overwrite an unsaved user choice. A postponed or failed save leaves the flag set, and the next
 * change in the update service's readiness starts the save again.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Storage;
using Mobile.Domain.Connection;
using Mobile.Domain.Localization;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.CId
{
	[Export(typeof(ICidPreferredLanguageSaveService))]
	public class CidPreferredLanguageSaveService : ICidPreferredLanguageSaveService
	{
		private readonly ICIdMainConnectionStatusProvider _cidMainConnectionStatusProvider;
		private readonly ICidProfileUpdateService _cidProfileUpdateService;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly ILanguageRepository _languageRepository;
		private readonly ISingularAsyncOperation _saveCidProfileLanguageOperation;
		/// <summary>
		/// Set by a user culture change; cleared only when the save succeeds or the current culture
		/// has no repository entry.
		/// </summary>
		private bool _hasPendingLanguageUpdate;

		public CidPreferredLanguageSaveService(
			ICIdMainConnectionStatusProvider cidMainConnectionStatusProvider,
			ICurrentCultureService currentCultureService,
			ICidProfileUpdateService cidProfileUpdateService,
			ILanguageRepository languageRepository,
			ISingularAsyncOperationFactory singularAsyncOperationFactory)
		{
			_cidMainConnectionStatusProvider = cidMainConnectionStatusProvider;
			_currentCultureService = currentCultureService;
			_cidProfileUpdateService = cidProfileUpdateService;
			_languageRepository = languageRepository;

			// Both the user-change handler and the readiness handler start this same operation, so
			// every save goes through SaveCidProfileLanguage.
			_saveCidProfileLanguageOperation = singularAsyncOperationFactory.Create(nameof(SaveCidProfileLanguage), SaveCidProfileLanguage);
			_cidProfileUpdateService.IsReadyChanged += OnCidProfileUpdateServiceIsReadyChanged;

			_currentCultureService.CurrentCultureChangedByUser += OnCurrentCultureChanged;

			_cidMainConnectionStatusProvider.ProfileUpdated += OnCidProfileUpdated;
			_cidMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
		}

		public void StartLoadingLanguageFromProfileIfRequired()
		{
			TryLoadLanguageFromProfile();
		}

		private void OnCidProfileUpdated()
		{
			TryLoadLanguageFromProfile();
		}

		private void OnLoggedIn(CIdLoggedInEventArgs _)
		{
			TryLoadLanguageFromProfile();
		}

		private void OnCidProfileUpdateServiceIsReadyChanged()
		{
			// Retries a save that returned early because the update service was not ready; with no
			// pending change nothing is started.
			if (_hasPendingLanguageUpdate)
			{
				_saveCidProfileLanguageOperation.Start();
			}
		}

		private void TryLoadLanguageFromProfile()
		{
			if (_hasPendingLanguageUpdate)
			{
				return;
			}

			var cIdUserProfile = _cidMainConnectionStatusProvider.LoggedInUser;

			if (cIdUserProfile == null)
			{
				return;
			}

			var preferredLanguageTwoLetterCode = cIdUserProfile.PreferredLanguage;

			if (preferredLanguageTwoLetterCode == null)
			{
				return;
			}

			// A code the repository does not know is ignored and the current culture is kept.
			if (!_languageRepository.TryGetLanguageByCode(preferredLanguageTwoLetterCode, out var language))
			{
				return;
			}

			var currentCultureName = _currentCultureService.GetCurrentCultureName();

			// Example: when the profile code maps to the culture already in use, nothing is
			// applied.
			if (currentCultureName == language.CultureName)
			{
				return;
			}

			// Applied with ChangedByServer rather than as a user change.
			_currentCultureService.ApplyCulture(language.CultureName, CultureChangeType.ChangedByServer);
		}

		private void OnCurrentCultureChanged()
		{
			_hasPendingLanguageUpdate = true;
			_saveCidProfileLanguageOperation.Start();
		}

		private async Task SaveCidProfileLanguage(IPublicCancellationToken cancellationToken)
		{
			// Returning here keeps the pending flag, so the IsReadyChanged handler can retry
			// later.
			if (!_cidProfileUpdateService.IsReady)
			{
				return;
			}

			var currentCultureName = _currentCultureService.GetCurrentCultureName();

			if (!_languageRepository.TryGetLanguageByCultureName(currentCultureName, out var language))
			{
				// With no repository entry there is nothing to save, so the pending change is
				// dropped instead of being retried.
				_hasPendingLanguageUpdate = false;

				return;
			}

			// Only a successful response clears the flag; a false result keeps it so the next
			// readiness change retries.
			if (await _cidProfileUpdateService.SavePreferredLanguageToCidAsync(language.TwoLetterCode, cancellationToken))
			{
				_hasPendingLanguageUpdate = false;
			}
		}

		public void Dispose()
		{
			_cidProfileUpdateService.IsReadyChanged -= OnCidProfileUpdateServiceIsReadyChanged;
			_currentCultureService.CurrentCultureChangedByUser -= OnCurrentCultureChanged;

			_cidMainConnectionStatusProvider.ProfileUpdated -= OnCidProfileUpdated;
			_cidMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;

			_saveCidProfileLanguageOperation.Dispose();
		}
	}
}
