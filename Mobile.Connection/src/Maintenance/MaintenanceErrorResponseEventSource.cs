/*
 * Turns server error codes into a maintenance signal. Each code is checked with the maintenance
 * error code service. Only codes it recognises raise the parameterless
 * MaintenanceErrorResponseReceived event; other codes are ignored. A new instance is created per
 * resolution, so subscribers must attach to the instance that receives the codes.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.Connection.Maintenance
{
	[Export(InstanceKind = InstanceKind.NewInstance, As = new[] { typeof(IMaintenanceErrorResponseEventSource) })]
	public class MaintenanceErrorResponseEventSource : IMaintenanceErrorResponseEventSource
	{
		private readonly IMaintenanceErrorCodeService _maintenanceErrorCodeService;

		public MaintenanceErrorResponseEventSource(IMaintenanceErrorCodeService maintenanceErrorCodeService)
		{
			_maintenanceErrorCodeService = maintenanceErrorCodeService;
		}

		public event Action MaintenanceErrorResponseReceived;

		public void RaiseMaintenanceErrorResponseReceivedIfNeeded(string errorCode)
		{
			if (!_maintenanceErrorCodeService.IsMaintenanceErrorCode(errorCode)) {
				return;
			}
			
			MaintenanceErrorResponseReceived.Raise();
		}
	}
}
