/*
 * Computes whether the app collection's bottom menu should show for the navigatable view model on
 * top, with dialogs ignored. The top view model must be an app view model, or a symbol overview
 * while the tutorial availability value is false. In addition, the current broker configuration
 * must enable the bottom menu. When the top view model changes, the subscription moves to the new
 * one and the value is recomputed.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Parameters;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.ValueSources
{
	[Export(InstanceKind.ValueSource, typeof(IAppCollectionVisibleOnCurrentScreenValueSource))]
	public sealed partial class AppCollectionVisibleOnCurrentScreenValueSource :
		ValueSource<bool>,
		IAppCollectionVisibleOnCurrentScreenValueSource
	{
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ITopViewModelService _topViewModelService;
		private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
		/// <summary>
		/// The dynamic-menu view model currently subscribed to; it is moved on every top view model
		/// change.
		/// </summary>
		private IAppViewModelWithDynamicMenus
			_subscribedToViewModel;

		protected override bool CalculateValue()
		{
			Type typeOfNavigatableViewModelExceptDialogs = _topViewModelService.TypeOfNavigatableViewModelExceptDialogs;
			if (typeOfNavigatableViewModelExceptDialogs == null)
			{
				return false;
			}

			// A top view model that asks to hide its menus gives false ahead of every rule below.
			if (_topViewModelService.NavigatableViewModelExceptDialogs is
					IAppViewModelWithDynamicMenus
					appViewModelWithDynamicMenus &&
				appViewModelWithDynamicMenus.HideMenus)
			{
				return false;
			}

			bool isAppViewModel =
				typeOfNavigatableViewModelExceptDialogs.IsAssignableTo<IAppViewModel>();
			bool isTutorialRunningForMenuBar =
				typeof(ISymbolOverviewViewModel).IsAssignableFrom(
					typeOfNavigatableViewModelExceptDialogs) &&
				!_tutorialAvailabilityValueSource.Value;

			return _brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled &&
				(isAppViewModel || isTutorialRunningForMenuBar);
		}

		private void OnNavigatableViewModelExceptDialogsChanged()
		{
			UnsubscribeFromViewModelIfNeeded();
			SubscribeToViewModelIfNeeded();

			// Invalidate runs after the subscription move, so the recomputed value reads the new
			// top view model.
			Invalidate();
		}
	}
}
