/*
 * When maintenance mode starts, this disconnects and schedules one reconnect at the maintenance
 * end time; when maintenance mode ends, it drops the pending schedule. The schedule is a throttled
 * event whose delay runs from now to the end time, using server time when known and local time
 * otherwise. Only one schedule exists at a time: each new one drops the previous, and Dispose
 * unsubscribes and drops it as well. When the event fires, the exit is announced before
 * reconnecting.
 */
using System;
using Mobile.Connection.Maintenance;
using Mobile.Domain.Connection;
using Mobile.Domain.MaintenanceMode;
using Mobile.Domain.Time;
using Mobile.Domain.Timers;
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Reconnect;

namespace Mobile.Infrastructure.Maintenance
{
	[Export(InstanceKind.Full, new Type[] { typeof(IMaintenanceReconnectionService) })]
	public class MaintenanceReconnectionService : IMaintenanceReconnectionService, IDisposable
	{
		private readonly IEventWithThrottlingFactory _eventWithThrottlingFactory;

		private readonly ILocalTimeService _localTimeService;

		private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;

		private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;

		private readonly IReconnectionService _reconnectionService;

		private readonly ITimeService _timeService;

		private IEventWithThrottling _eventWithThrottling;

		public MaintenanceReconnectionService(IMaintenanceModeExitEventSource maintenanceModeExitEventSource, IMaintenanceModeInfoService maintenanceModeInfoService, IEventWithThrottlingFactory eventWithThrottlingFactory, IReconnectionService reconnectionService, ILocalTimeService localTimeService, ITimeService timeService)
		{
			_maintenanceModeExitEventSource = maintenanceModeExitEventSource;
			_maintenanceModeInfoService = maintenanceModeInfoService;
			_eventWithThrottlingFactory = eventWithThrottlingFactory;
			_reconnectionService = reconnectionService;
			_localTimeService = localTimeService;
			_timeService = timeService;
			_maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
		}

		private void OnMaintenanceModeChanged(MaintenanceMode maintenanceMode)
		{
			if (!maintenanceMode.IsMaintenanceMode)
			{
				TryDropDeferCall();
				return;
			}
			_reconnectionService.DisconnectIfNeeded(DisconnectReason.MaintenanceMode);
			ScheduleReconnect(maintenanceMode);
		}

		private void TryDropDeferCall()
		{
			if (_eventWithThrottling != null)
			{
				// Removing the handler and clearing the field means a dropped schedule no longer
				// reaches Reconnect, and a second call does nothing.
				_eventWithThrottling.Raised -= Reconnect;
				_eventWithThrottling.Dispose();
				_eventWithThrottling = null;
			}
		}

		private void ScheduleReconnect(MaintenanceMode maintenanceMode)
		{
			TryDropDeferCall();
			// Example: a maintenance end of 12:30 with a server time of 12:10 gives a 20-minute
			// delay. MaintenanceDateEnd must be set while in maintenance mode, because .Value on
			// null throws here.
			_eventWithThrottling = _eventWithThrottlingFactory.Create(maintenanceMode.MaintenanceDateEnd!.Value - (_timeService.ServerUtcNow ?? _localTimeService.LocalUtcNow), captureOutlyingExceptions: false, Core.Tools.Threading.Timers.TimerPriority.High);
			_eventWithThrottling.Raised += Reconnect;
			_eventWithThrottling.RaiseIfNeeded();
		}

		private void Reconnect()
		{
			// Exit listeners are notified before the reconnect starts.
			_maintenanceModeExitEventSource.RaiseExit();
			_reconnectionService.Reconnect(DisconnectReason.MaintenanceModeExit);
		}

		public void Dispose()
		{
			_maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
			TryDropDeferCall();
		}
	}
}
