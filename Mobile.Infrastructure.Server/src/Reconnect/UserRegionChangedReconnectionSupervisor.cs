/*
 * Triggers a reconnect whenever the CId main connection reports a user region change. The
 * constructor registers a callback for that event, and each event logs and calls Reconnect with
 * the RegionChanged reason. Dispose removes the registration through the disposable returned by
 * RegisterCallback.
 */
using System;
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection;

namespace Mobile.Infrastructure.Server.Reconnect
{
	[Export(typeof(IUserRegionChangedReconnectionSupervisor))]
	public class UserRegionChangedReconnectionSupervisor : IUserRegionChangedReconnectionSupervisor
	{
		private readonly IReconnectionService _reconnectionService;
		private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UserRegionChangedReconnectionSupervisor));
		private readonly IDisposable _registrationDisposable;

		public UserRegionChangedReconnectionSupervisor(ICIdCommunicator cIdMainConnectionManager, IReconnectionService reconnectionService)
		{
			_reconnectionService = reconnectionService;
			// The callback is live from construction until Dispose, and each received event causes
			// one reconnect request.
			_registrationDisposable = cIdMainConnectionManager.RegisterCallback<ProtoCIDChangeUserRegionEvent>(OnChangeUserRegion);
		}

		private void OnChangeUserRegion(ProtoCIDChangeUserRegionEvent changeUserRegionEvent, string cmdId)
		{
			_logger.Info("Reconnection was initiated because region changed.");
			_reconnectionService.Reconnect(DisconnectReason.RegionChanged);
		}

		public void Dispose()
		{
			_registrationDisposable.Dispose();
		}
	}
}
