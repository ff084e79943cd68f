/*
 * Keeps navigation in step with maintenance mode. It subscribes in the constructor, applies the
 * current state once, and unsubscribes in Dispose. Entering maintenance pushes the maintenance
 * screen if it is not already on top, then locks navigation. Leaving maintenance unlocks
 * navigation, then closes that screen if it is on top.
 */
using System;
using Mobile.Domain.MaintenanceMode;
using Mobile.ViewModels.MaintenanceMode;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Navigation
{
	[Export(typeof(IMaintenanceNavigationAutoStartupService), InstanceKind.Prototype)]
	public class MaintenanceNavigationAutoStartupService : IMaintenanceNavigationAutoStartupService, IDisposable
	{
		private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
		private readonly INavigationService _navigationService;
		private readonly INavigationState _navigationState;
		private readonly ITopViewModelService _topViewModelService;

		public MaintenanceNavigationAutoStartupService(
			IMaintenanceModeInfoService maintenanceModeInfoService,
			INavigationService navigationService,
			INavigationState navigationState,
			ITopViewModelService topViewModelService)
		{
			_navigationService = navigationService;
			_navigationState = navigationState;
			_topViewModelService = topViewModelService;

			_maintenanceModeInfoService = maintenanceModeInfoService;
			// The handler is attached before the initial check; Dispose must run to detach it from
			// the info service.
			_maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;

			if (_maintenanceModeInfoService.MaintenanceMode.IsMaintenanceMode)
			{
				TryPushMaintenanceModeViewModel();
			}
		}

		public void Dispose()
		{
			_maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
		}

		private void OnMaintenanceModeChanged(Mobile.Domain.MaintenanceMode.MaintenanceMode maintenanceMode)
		{
			if (maintenanceMode.IsMaintenanceMode)
			{
				TryPushMaintenanceModeViewModel();
			}
			else
			{
				TryCloseMaintenanceModeViewModel();
			}
		}

		private void TryPushMaintenanceModeViewModel()
		{
			// The type check keeps repeated maintenance events from stacking duplicate maintenance
			// screens. The lock is still set each time.
			if (_topViewModelService.NavigatableViewModel is not IMaintenanceModeViewModel)
			{
				_navigationService.Push(typeof(MaintenanceModeViewModel));
			}

			_navigationState.IsLocked = true;
		}

		private void TryCloseMaintenanceModeViewModel()
		{
			// The unlock happens even when the maintenance screen is no longer on top, so
			// navigation is never left locked after maintenance ends.
			_navigationState.IsLocked = false;

			if (_topViewModelService.NavigatableViewModel is IMaintenanceModeViewModel)
			{
				_navigationService.TryDisposeAndClose(_topViewModelService.NavigatableViewModel);
			}
		}
	}
}
