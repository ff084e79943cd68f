/*
 * Signs the user out by recording a sign-out analytics event, waiting for the connection manager
 * to log out from CId with a user-disconnect reason, and then showing the login screen. IsAllowed
 * is true unless the build configuration disables the sign-out button.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Account;
using Mobile.Domain.Application;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.CId;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Application
{
	[Export(InstanceKind.Singleton, typeof(ILogoutService))]
	public class LogoutService : ILogoutService
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LogoutService));
		private readonly IAnalyticService _analyticService;
		private readonly IBuildConfiguration _buildConfiguration;
		private readonly IConnectionManager _connectionManager;
		private readonly ILoginScreenService _loginScreenService;

		public LogoutService(
			IAnalyticService analyticService,
			IBuildConfiguration buildConfiguration,
			IConnectionManager connectionManager,
			ILoginScreenService loginScreenService)
		{
			_analyticService = analyticService;
			_buildConfiguration = buildConfiguration;
			_connectionManager = connectionManager;
			_loginScreenService = loginScreenService;
		}

		public bool IsAllowed => _buildConfiguration.DisableSignOutButton == false;

		public async Task LogoutAsync()
		{
			_logger.Info("dropping cid and server connection, moving to login screen");

			// Tracked before the disconnect, so the event is recorded even if logging out fails.
			_analyticService.Track(new SignOutClickedAnalyticEvent());

			// Awaited, so the login screen appears only after the logout call finishes; if that
			// call throws, the login screen is not shown.
			await _connectionManager.LogOutFromCId(DisconnectReason.UserDisconnected);

			_loginScreenService.ShowLogInScreen();
		}
	}
}
