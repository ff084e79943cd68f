/*
 * Wraps ICIdLoginService to hand out stored login and in-app tokens and to update them after
 * authentication. The first TryGetAuthToken call clears a stored auth token when auto-login is
 * off. _isInitialized makes that happen at most once, and ClearValues and OnAuthenticated also set
 * it, so a token they write is not wiped by a later first read. OnAuthenticated writes all values
 * and then starts a save; ClearValues starts no save.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Persistence;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Infrastructure.Server.Connection.CId
{
	[Export(InstanceKind.Instance, typeof(ICIdLoginPersistenceManager), typeof(ICIdLoginPersistenceService))]
	public class CIdLoginPersistenceManager : ICIdLoginPersistenceManager
	{
		private readonly ICIdLoginService _cIdLoginService;
		private readonly IPersistenceService _persistenceService;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CIdLoginPersistenceManager");

		private bool _isInitialized;

		public CIdLoginPersistenceManager(ICIdLoginService cIdLoginService, IPersistenceService persistenceService)
		{
			_cIdLoginService = cIdLoginService;
			_persistenceService = persistenceService;
		}

		public bool TryGetAuthToken([NotNullWhen(true)] out string authToken)
		{
			if(!_isInitialized)
			{
				_logger.Info("Initializing Login AuthToken");
				_isInitialized = true;

				// Example: first call with IsAutoLoginNeeded false and a stored token "abc" sets
				// it to null, so the method returns false and later calls keep returning false.
				if(!_cIdLoginService.IsAutoLoginNeeded)
				{
					_cIdLoginService.AuthToken = null;
					_logger.Info("QA: Login AuthToken was cleared since autologin is not needed");
				}
			}

			authToken = _cIdLoginService.AuthToken;

			LogTokensForQA();

			return authToken != null;
		}

		public bool TryGetInAppToken(out string inAppToken)
		{
			// The out value is an empty string rather than null when no token exists, so only the
			// return value tells whether one is stored.
			inAppToken = _cIdLoginService.InAppToken ?? string.Empty;
			_logger.Info(_cIdLoginService.InAppToken != null ? "QA: InApp Token exists" : "QA: InApp Token doesn't exist");

			return _cIdLoginService.InAppToken != null;
		}

		public bool IsAutoLoginNeededOnStart => _cIdLoginService.IsAutoLoginNeeded;

		public ICIdUserProfile UserProfile => _cIdLoginService.UserProfile;

		public event Action IsAutoLoginNeededOnStartChanged
		{
			add => _cIdLoginService.IsAutoLoginNeededChanged += value;
			remove => _cIdLoginService.IsAutoLoginNeededChanged -= value;
		}

		public event Action AuthTokensChanged;

		public void ClearValues()
		{
			_isInitialized = true;
			_cIdLoginService.AuthToken = null;
			// The event fires after the token is cleared but before IsAutoLoginNeeded and
			// UserProfile are reset, so handlers still see the old values of those two.
			AuthTokensChanged.Raise();
			_cIdLoginService.IsAutoLoginNeeded = false;
			_cIdLoginService.UserProfile = null;
		}

		public void OnAuthenticated(
			string authToken,
			bool isAutoLoginNeededOnNextStart,
			string inAppToken,
			ICIdUserProfile userProfile)
		{
			_isInitialized = true;

			// A null or empty authToken keeps the previously stored token and raises no event.
			if(!string.IsNullOrEmpty(authToken))
			{
				_cIdLoginService.AuthToken = authToken;

				AuthTokensChanged.Raise();
			}

			// Empty is turned into null, so the stored in-app token is either null or non-empty;
			// unlike authToken, a null here overwrites an existing value.
			if(inAppToken != null && inAppToken.IsEmpty())
			{
				inAppToken = null;
			}

			_cIdLoginService.InAppToken = inAppToken;
			_logger.Info(inAppToken == null ? "QA: InAppToken was set: null" : "QA: InAppToken was set");

			_cIdLoginService.IsAutoLoginNeeded = isAutoLoginNeededOnNextStart;

			_cIdLoginService.UserProfile = userProfile;
			// The returned save task is not awaited, so this method does not wait for the save.
			_persistenceService.SaveAsync();

			LogTokensForQA();
		}

		private void LogTokensForQA()
		{
			_logger.Info(IsAutoLoginNeededOnStart
				? "QA: Autologin with Login AuthToken is turned on"
				: "QA: Autologin with Login AuthToken is turned off");

			_logger.Info(_cIdLoginService.AuthToken != null ? "QA: Login AuthToken exists" : "QA: Login AuthToken doesn't exist");
			_logger.Info(_cIdLoginService.InAppToken != null ? "QA: InApp Token exists" : "QA: InApp Token doesn't exist");
		}
	}
}
