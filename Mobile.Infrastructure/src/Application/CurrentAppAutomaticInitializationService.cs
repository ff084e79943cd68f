/*
 * Runs a one-time initialization for an app kind the first time that kind becomes the selected
 * app, checking on every Changed notification of the current-app service. The only entry
 * registered here is the blotter, whose initialization service is resolved lazily, only when its
 * turn comes.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.Infrastructure.Blotter.Initialize;

namespace Mobile.Infrastructure.Application
{
	[Export(InstanceKind.Singleton, typeof(ICurrentAppAutomaticInitializationService))]
	public class CurrentAppAutomaticInitializationService : ICurrentAppAutomaticInitializationService, IDisposable
	{
		private readonly ICurrentAppService _currentAppService;
		private readonly Dictionary<AppKind, Action> _pendingInitializations;

		public CurrentAppAutomaticInitializationService(
			ICurrentAppService currentAppService,
			Lazy<IBlotterAppInitializationService> blotterAppInitializationServiceLazy)
		{
			_currentAppService = currentAppService;
			_pendingInitializations = new Dictionary<AppKind, Action>
										{
											[AppKind.Blotter] = () => blotterAppInitializationServiceLazy.Value.Initialize()
										};

			_currentAppService.Changed += InitializeCurrentAppIfNeeded;
		}

		public void InitializeCurrentAppIfNeeded()
		{
			var currentApp = _currentAppService.SelectedApp;
			if (_pendingInitializations.TryGetValue(currentApp, out var action) == false)
			{
				return;
			}

			// Removed before invoking, so the action runs at most once, even if it raises Changed
			// again or throws.
			_pendingInitializations.Remove(currentApp);
			action();
		}

		public void Dispose()
		{
			_currentAppService.Changed -= InitializeCurrentAppIfNeeded;
		}
	}
}
