/*
 * Runs one authentication attempt over an ICIdConnection and turns each outcome into a result
 * built by the caller's strategy. For a caller who is already authenticated it skips the network
 * and only sends any pending referral. Otherwise it connects with the factory's timeout,
 * optionally checks the application version, sends the request, and maps failures through the
 * error translator. Referral data is sent only on the two success paths, so it never follows a
 * failed login.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Connection;
using Mobile.Connection.Connection;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Services;
using Mobile.Infrastructure.Server.Application.ApplicationVersion;
using Mobile.Infrastructure.Server.Connection.CId.Authentication;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Promises.Strategies;
using Mobile.Infrastructure.Server.Connection.CId.Promises;
using Mobile.Infrastructure.Server.Connections.CId;
using Mobile.LocalizedStrings;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Server.Connection.CId
{
    [Export(
		InstanceKind.Instance,
		typeof(ICIdAuthenticator))]
	public sealed class CIdAuthenticator : ICIdAuthenticator
    {
		private readonly IShowDialogOnAppVersionMismatchService _applicationVersionMismatchService;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly ICheckApplicationVersionService _checkApplicationVersionService;
		private readonly ICIdConnectPromiseFactory _cIdConnectPromiseFactory;
		private readonly ICreateReferralService _createReferralService;
		private readonly ICIdAuthenticationErrorTranslator _errorTranslator;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CIdAuthenticator");

		public CIdAuthenticator(
			ICIdConnectPromiseFactory cIdConnectPromiseFactory,
			ICIdAuthenticationErrorTranslator errorTranslator,
			ICreateReferralService createReferralService,
			IShowDialogOnAppVersionMismatchService applicationVersionMismatchService,
			ICheckApplicationVersionService checkApplicationVersionService,
			IBuildConfiguration buildConfiguration)
		{
			_cIdConnectPromiseFactory = cIdConnectPromiseFactory;
			_errorTranslator = errorTranslator;
			_createReferralService = createReferralService;
			_applicationVersionMismatchService = applicationVersionMismatchService;
			_checkApplicationVersionService = checkApplicationVersionService;
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// Every return goes through strategy.CreateSuccessfulResult or CreateFailedResult, which
		/// lets callers pick TResult. Exceptions from any awaited call, including the referral
		/// send, reach the caller unchanged.
		/// </summary>
		public async Task<TResult> Authenticate<TResult>(
			bool isAlreadyAuthenticated,
			ICIdConnection connection,
			object request,
			ICIdAuthenticationPromiseStrategy<TResult> strategy,
			IPublicCancellationToken token)
			where TResult : CIdAuthenticationResult
		{
			// No connect, version check or request happens here; an
			// AnyAuthResponseToConsiderOperationSuccessful object takes the place of a server
			// response.
			if(isAlreadyAuthenticated)
			{
				await AttachReferralIfNeeded(connection);

				return strategy.CreateSuccessfulResult(new AnyAuthResponseToConsiderOperationSuccessful());
			}

			var connectionResult = await _cIdConnectPromiseFactory.ConnectWith120SecondsTimeout(connection, token);

			if(connectionResult != ConnectionResult.Success)
			{
				// The flag is true only for ConnectionResult.Timeout; any other non-success value
				// gives a CIdConnectionError with false.
				return strategy.CreateFailedResult(new CIdConnectionError(connectionResult == ConnectionResult.Timeout));
			}

			// The check runs before the request is sent, so a mismatched client never sends it.
			// Check results other than ConnectionError and VersionMismatch fall through to the
			// request.
			if(_buildConfiguration.IsApplicationVersionConsistencyCheckEnabled)
			{
				var applicationVersionCheckResult = await _checkApplicationVersionService.CheckAsync(connection, token);

				if(applicationVersionCheckResult == CheckApplicationVersionResult.ConnectionError)
				{
					return strategy.CreateFailedResult(new Error(MobileStrings.ConnectionError));
				}

				if(applicationVersionCheckResult == CheckApplicationVersionResult.VersionMismatch)
				{
					// The dialog is requested here, before returning, so callers get
					// VersionMismatchError after the dialog call has already been made.
					_applicationVersionMismatchService.ShowDialog();

					return strategy.CreateFailedResult(new VersionMismatchError());
				}
			}

			var response = await connection.SendRequestAsPromise(request, token.SystemThreadingToken);

			if(!response.Succeed)
			{
				// The ?. means a response with no Error logs empty quotes instead of throwing.
				_logger.Info("Connection failed: '" + response.Error?.Description + "'");
				return strategy.CreateFailedResult(
					_errorTranslator.Translate(response).NotNull());
			}

			_logger.Info("Connection succeeded");

			await AttachReferralIfNeeded(connection);

			// A null Response is replaced with the same object type used on the
			// already-authenticated path, so the strategy is not handed null.
			return strategy.CreateSuccessfulResult(
				response.Response ?? new AnyAuthResponseToConsiderOperationSuccessful());
		}

		/// <summary>
		/// Sends nothing unless the referral service reports pending data.
		/// </summary>
		private async Task AttachReferralIfNeeded(ICIdConnection cIdConnection)
		{
			if(_createReferralService.HasPendingData)
			{
				await _createReferralService.SendRequest(cIdConnection);
			}
		}
	}
}
