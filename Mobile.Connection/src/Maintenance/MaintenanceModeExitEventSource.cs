/*
 * Exposes an event for leaving maintenance mode, which RaiseExit fires. Each resolution gets its
 * own instance, so the raiser and the subscribers must share one.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Connection.Maintenance
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IMaintenanceModeExitEventSource) })]
	public class MaintenanceModeExitEventSource : IMaintenanceModeExitEventSource
	{
		public event Action MaintenanceExitRequired;

		public void RaiseExit() => MaintenanceExitRequired.Raise();
	}
}
