/*
 * Stops the timeout timer, subscribes to the service's Confirmed event and requests confirmation.
 * Once the service confirms, the machine moves to the authenticated state. Exit removes the
 * handler before the base exit.
 */
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Connection;
using Mobile.Domain.Services;

namespace Mobile.Infrastructure.Server.Managers.ServerStateMachine.States
{
	public class ShowWarningFirstAvailableAccountLoggedInState : ServerConnectionStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerConnectionStateMachine");

		private readonly IFirstAvailableAccountLoggedInService _firstAvailableAccountLoggedInService;

		public ShowWarningFirstAvailableAccountLoggedInState(IServerConnectionStateContext context, IFirstAvailableAccountLoggedInService firstAvailableAccountLoggedInService)
			: base(context)
		{
			_firstAvailableAccountLoggedInService = firstAvailableAccountLoggedInService;
		}

		public override ServerConnectionState ConnectionState => ServerConnectionState.Authenticated;
		public override string Name => "ShowWarningFirstAvailableAccountLoggedInState";

		public override void Enter()
		{
			TimeoutTimer.Stop();

			_logger.Info($"{Name}: Showing dialog");

			// The handler is attached before RequestConfirmation, so a confirmation raised during
			// that call is not missed.
			_firstAvailableAccountLoggedInService.Confirmed += OnConfirmed;
			_firstAvailableAccountLoggedInService.RequestConfirmation();
		}

		private void OnConfirmed()
		{
			Transition.MoveToAuthenticatedState();
		}

		public override void Exit()
		{
			_firstAvailableAccountLoggedInService.Confirmed -= OnConfirmed;
			base.Exit();
		}
	}
}
