/*
 * Starts a persistence save each time the foreground application state raises Deactivated, until
 * it is disposed.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Application.States
{
	[Export(InstanceKind.Singleton, typeof(IPersistenceServiceSaveOnAppDeactivatedMonitor))]
	public class PersistenceServiceSaveOnAppDeactivatedMonitor : IPersistenceServiceSaveOnAppDeactivatedMonitor, IDisposable
	{
		private readonly IForegroundApplicationState _foregroundApplicationState;
		private readonly IPersistenceService _persistenceService;

		public PersistenceServiceSaveOnAppDeactivatedMonitor(
			IForegroundApplicationState foregroundApplicationState,
			IPersistenceService persistenceService)
		{
			// Asserts that construction happens on the main thread, so this must be resolved from
			// there.
			ThreadAssert.IsMain();

			_foregroundApplicationState = foregroundApplicationState;
			_persistenceService = persistenceService;

			_foregroundApplicationState.Deactivated += ApplicationStateOnDeactivated;
		}

		private void ApplicationStateOnDeactivated()
		{
			// Not awaited; the handler returns before the save finishes, and its outcome is not
			// observed here.
			_persistenceService.SaveAsync();
		}

		public void Dispose()
		{
			_foregroundApplicationState.Deactivated -= ApplicationStateOnDeactivated;
		}
	}
}
