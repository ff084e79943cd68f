/*
 * Base for the main page view model, holding the shared page chrome view models and building them
 * only after the main application reports it is initialized. The constructor stores the factories,
 * creates a private cancellation token and starts the fire-and-forget InitializeAsync. That method
 * waits for the signal, creates each child through its factory and then announces all properties
 * as changed. Dispose cancels the wait and disposes whichever children exist.
 */
using System;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Application;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Notifications;
using Mobile.ViewModels.Tutorial;

namespace Mobile.ViewModels.Apps
{
	public abstract class MainPageViewModelBase : ViewModel, IMainPageViewModel
	{
		private readonly IFactory<IBalanceLineViewModel> _balanceLineViewModelFactory;
		private readonly IFactory<IActionButtonViewModel> _floatingButtonViewModelFactory;
		private readonly IFactory<IFluidOnBoardingRibbonViewModel>
			_fluidOnBoardingRibbonViewModelFactory;
		private readonly IFactory<IFullScreenProgressViewModel>
			_fullScreenProgressViewModelFactory;
		private readonly IFactory<IMenuViewModel> _menuViewModelFactory;
		private readonly IFactory<INotificationPanelViewModel> _notificationPaneViewModelFactory;
		private readonly IFactory<IBottomMenuViewModel> _tabsViewModelFactory;
		private readonly ITutorialViewModelFactory _tutorialViewModelFactory;

		/// <summary>
		/// Created once in the constructor. Its public side bounds the wait in InitializeAsync, and
		/// Dispose cancels it.
		/// </summary>
		protected readonly IPrivateCancellationToken CancellationToken;
		protected readonly IMainApplicationInitializedSignalService
			MainApplicationInitializedSignalService;

		protected MainPageViewModelBase(
			IMainApplicationInitializedSignalService mainApplicationInitializedSignalService,
			IFactory<IMenuViewModel> menuViewModelFactory,
			IFactory<INotificationPanelViewModel> notificationPaneViewModelFactory,
			IFactory<IBalanceLineViewModel> balanceLineViewModelFactory,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IFactory<IFullScreenProgressViewModel> fullScreenProgressViewModelFactory,
			IFactory<IBottomMenuViewModel> tabsViewModelFactory,
			ITutorialViewModelFactory tutorialViewModelFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IActionButtonViewModel> floatingButtonViewModelFactory)
		{
			_tabsViewModelFactory = tabsViewModelFactory;
			_tutorialViewModelFactory = tutorialViewModelFactory;
			MainApplicationInitializedSignalService = mainApplicationInitializedSignalService;
			_menuViewModelFactory = menuViewModelFactory;
			_notificationPaneViewModelFactory = notificationPaneViewModelFactory;
			_balanceLineViewModelFactory = balanceLineViewModelFactory;
			_fluidOnBoardingRibbonViewModelFactory = fluidOnBoardingRibbonViewModelFactory;
			_fullScreenProgressViewModelFactory = fullScreenProgressViewModelFactory;
			_floatingButtonViewModelFactory = floatingButtonViewModelFactory;
			// The token must exist before InitializeAsync starts, because its first await uses it.
			CancellationToken = privateCancellationTokenFactory.Create();

			// Not awaited. The constructor returns while initialization waits for the signal, so
			// every child property stays null until it completes.
			InitializeAsync();
		}

		public IMenuViewModel MenuViewModel { get; private set; }
		public IFluidOnBoardingRibbonViewModel FluidOnBoardingRibbonViewModel { get; private set; }
		public INotificationPanelViewModel NotificationPanelViewModel { get; private set; }

		public IBalanceLineViewModel BalanceLineViewModel { get; private set; }

		public IFullScreenProgressViewModel FullScreenProgressViewModel { get; private set; }

		public IBottomMenuViewModel BottomMenuViewModel { get; private set; }

		public ITutorialViewModel TutorialViewModel { get; private set; }

		public IActionButtonViewModel ActionButtonViewModel { get; private set; }

		/// <summary>
		/// Being async void, its completion cannot be observed by callers. Only
		/// OperationCanceledException is caught, and it ends the method before any child view model
		/// is created.
		/// </summary>
		private async void InitializeAsync()
		{
			try
			{
				await MainApplicationInitializedSignalService
					.Initialized.ContinueInBackgroundWhenCancelled(CancellationToken.PublicToken);
			}
			catch (OperationCanceledException)
			{
				return;
			}

			MenuViewModel = _menuViewModelFactory.Create();

			// The menu is the only child that gets an explicit Initialize call after creation.
			MenuViewModel.Initialize();

			FluidOnBoardingRibbonViewModel = _fluidOnBoardingRibbonViewModelFactory.Create();

			NotificationPanelViewModel = _notificationPaneViewModelFactory.Create();

			BalanceLineViewModel = _balanceLineViewModelFactory.Create();

			FullScreenProgressViewModel = _fullScreenProgressViewModelFactory.Create();

			BottomMenuViewModel = _tabsViewModelFactory.Create();

			TutorialViewModel = _tutorialViewModelFactory.Create();

			ActionButtonViewModel = _floatingButtonViewModelFactory.Create();

			// The child properties have private auto setters that raise no notifications, so this
			// single all-properties change lets bindings pick up the children created above.
			RaiseAllPropertiesChanged();
		}

		public virtual void Dispose()
		{
			// Cancelling first makes a still-pending wait in InitializeAsync return without
			// creating children. The null-conditional calls cover a disposal that happens before
			// initialization completed.
			CancellationToken.Cancel();

			MenuViewModel?.Dispose();
			FluidOnBoardingRibbonViewModel?.Dispose();
			NotificationPanelViewModel?.Dispose();
			BalanceLineViewModel?.Dispose();
			FullScreenProgressViewModel?.Dispose();
			BottomMenuViewModel?.Dispose();
			TutorialViewModel?.Dispose();
			ActionButtonViewModel?.Dispose();
		}
	}
}
