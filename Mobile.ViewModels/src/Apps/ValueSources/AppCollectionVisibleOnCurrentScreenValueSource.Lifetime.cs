/*
 * Wires the value source's invalidation triggers on the main thread. Top-screen changes and
 * tutorial availability invalidations are always followed. HideMenusChanged is followed only while
 * the top non-dialog screen supports dynamic menus, and only that one screen is held in
 * _subscribedToViewModel. Dispose releases all three subscriptions.
 */
using Core.Tools.Threading;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.ValueSources
{
	/// <summary>
	/// Construction and subscriptions: the value is recalculated when the top screen, its
	/// HideMenus or the tutorial availability changes.
	/// </summary>
	public sealed partial class AppCollectionVisibleOnCurrentScreenValueSource
	{
		public AppCollectionVisibleOnCurrentScreenValueSource(IBrokerConfigurationRepository brokerConfigurationRepository,
			ITopViewModelService topViewModelService, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
			: base(ThreadKind.Main)
		{
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_topViewModelService = topViewModelService;
			_tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;

			_topViewModelService.NavigatableViewModelExceptDialogsChanged += OnNavigatableViewModelExceptDialogsChanged;
			_tutorialAvailabilityValueSource.Invalidated += Invalidate;
			// Covers the screen already on top at construction, since the change event reports
			// only later switches.
			SubscribeToViewModelIfNeeded();
		}

		private void SubscribeToViewModelIfNeeded()
		{
			// The as-cast gives null for screens without dynamic menus, which leaves nothing
			// subscribed.
			_subscribedToViewModel = _topViewModelService.NavigatableViewModelExceptDialogs as IAppViewModelWithDynamicMenus;
			if (_subscribedToViewModel != null)
				_subscribedToViewModel.HideMenusChanged += Invalidate;
		}

		private void UnsubscribeFromViewModelIfNeeded()
		{
			if (_subscribedToViewModel != null)
				_subscribedToViewModel.HideMenusChanged -= Invalidate;
			// Cleared so that a repeated call finds nothing to unsubscribe.
			_subscribedToViewModel = null;
		}

		public void Dispose()
		{
			_topViewModelService.NavigatableViewModelExceptDialogsChanged -= OnNavigatableViewModelExceptDialogsChanged;
			_tutorialAvailabilityValueSource.Invalidated -= Invalidate;
			UnsubscribeFromViewModelIfNeeded();
		}
	}
}
