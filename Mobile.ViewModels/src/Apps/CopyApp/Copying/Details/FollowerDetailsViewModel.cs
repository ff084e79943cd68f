/*
 * Runs a tabbed details screen for one follower, chosen by id through
 * FollowerDetailsViewModelParameters. InitializeAsync loads a follower context and closes the
 * screen if none is found. It then subscribes to the context's update events, loads a strategy
 * provider context only when the provider is not closed, and builds the title, the collateral
 * popup, the default action button and the action menu. Finally it tracks an analytic event and
 * adds the tabs. Each follower update rebuilds the title, popup and action set. Dispose
 * unsubscribes and releases every object the screen created.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Localization;
using Mobile.Domain.PopupNotifications;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using ICopyPositionsTabViewModel = Mobile.ViewModels.Apps.CopyApp.Positions.ICopyPositionsTabViewModel;
using ICopyDealsHistoryTabViewModel = Mobile.ViewModels.Apps.CopyApp.DealsHistory.ICopyDealsHistoryTabViewModel;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details
{
	/// <summary>
	/// Exported under the "Copy" key for both the interface and the concrete class, with
	/// InstanceKind.Transient.
	/// </summary>
	[Export(InstanceKind.Transient, "Copy", new[] { typeof(IFollowerDetailsViewModel), typeof(FollowerDetailsViewModel) })]
	public sealed class FollowerDetailsViewModel : TabbedPageViewModel<FollowerDetailsViewModelParameters, FollowerDetailsTabKind>, IFollowerDetailsViewModel, IActionButtonOwner
	{
		private readonly IAnalyticService _analyticService;
		private readonly IFollowerAccountAvailabilityProvider _followerAccountAvailabilityProvider;
		private readonly IFactory<IFollower, ActionMenuLocation, ActionMenu.IFollowerActionMenuItemsProvider> _followerActionMenuItemsProviderFactory;
		private readonly IFollowerContextFactory _followerContextFactory;
		private readonly IFactory<IFollowerContext, IStrategyProviderContext, IFollowerDetailsTabsProvider> _followerDetailsTabsProviderFactory;
		private readonly IFollowerEquityProvider _followerEquityProvider;
		private readonly IHangingPopupNotificationFactory _hangingPopupNotificationFactory;
		// The calculated fields below are refreshed explicitly by this class whenever the state
		// their delegates read has changed.
		private readonly ICalculatedField<bool> _isActionMenuButtonVisibleField;
		private readonly ICalculatedField<bool> _isStopOrRestartCopyingButtonVisibleField;
		private readonly ICalculatedField<bool> _isWarningVisible;
		private readonly INavigationService _navigationService;
		private readonly IRestartCopyingAllowedByCollateralFlagCalculator _restartCopyingAllowedByCollateralFlagCalculator;
		private readonly ICalculatedField<string> _stopOrRestartCopyingButtonTitleField;
		private readonly IStrategyProviderContextFactory _strategyProviderContextFactory;
		private readonly ICalculatedField<string> _titleField;
		// Holds only the items of ActionMenuItems whose IsVisible is true, in the same order. It
		// is rebuilt from scratch by UpdateVisibleActionMenuItems and exposed through
		// VisibleActionMenuItems.
		private readonly ObservableCollection<IActionMenuItemViewModel> _visibleActionMenuItems = new ObservableCollection<IActionMenuItemViewModel>();
		// The nullable fields below stay null until InitializeAsync finds a follower, and are
		// reset to null by DisposesFollowerContext.
		private ActionMenu.IFollowerActionMenuItemsProvider? _followerActionMenuItemsProvider;
		private IFollowerContext? _followerContext;
		private IFollowerDetailsTabsProvider? _followerDetailsTabsProvider;
		private IHangingPopupNotification? _hangingPopupNotification;
		private bool _isGrayedBackgroundVisible;
		// The menu item promoted to the default button. It is null for Stopping, Error and Closed
		// followers.
		private IActionMenuItemViewModel? _mainActionViewModel;
		private IStrategyProviderContext? _strategyProviderContext;
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowerDetailsViewModel));

		public FollowerDetailsViewModel(
			IFollowerContextFactory followerContextFactory,
			IStrategyProviderContextFactory strategyProviderContextFactory,
			IFactory<IFollower, ActionMenuLocation, ActionMenu.IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
			IFactory<IFollowerContext, IStrategyProviderContext, IFollowerDetailsTabsProvider> followerDetailsTabsProviderFactory,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			INavigationService navigationService,
			IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
			IAnalyticService analyticService,
			IScreenAnalyticService screenAnalyticService,
			IFollowerEquityProvider followerEquityProvider,
			ICurrentCultureService currentCultureService,
			IHangingPopupNotificationFactory hangingPopupNotificationFactory,
			IRestartCopyingAllowedByCollateralFlagCalculator restartCopyingAllowedByCollateralFlagCalculator,
			IValidationAdapterFactory validationAdapterFactory,
			IFollowerAccountAvailabilityProvider followerAccountAvailabilityProvider,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IConfirmationRequiredDialogService confirmationRequiredDialogService) : base(
			mainThreadDispatcher,
			privateCancellationTokenFactory,
			fluidOnBoardingRibbonViewModelFactory,
			screenAnalyticService,
			currentCultureService,
			validationAdapterFactory)
		{
			_followerContextFactory = followerContextFactory;
			_strategyProviderContextFactory = strategyProviderContextFactory;
			_followerActionMenuItemsProviderFactory = followerActionMenuItemsProviderFactory;
			_followerDetailsTabsProviderFactory = followerDetailsTabsProviderFactory;
			_navigationService = navigationService;
			_analyticService = analyticService;
			_followerEquityProvider = followerEquityProvider;
			_hangingPopupNotificationFactory = hangingPopupNotificationFactory;
			_restartCopyingAllowedByCollateralFlagCalculator = restartCopyingAllowedByCollateralFlagCalculator;
			_followerAccountAvailabilityProvider = followerAccountAvailabilityProvider;
			// Until the follower context is loaded the title is an empty string.
			_titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => _followerContext?.Follower.GetStrategyProviderName() ?? string.Empty);
			_stopOrRestartCopyingButtonTitleField =
				CalculatedFields.CreateCalculatedField(this, nameof(DefaultActionButtonTitle), CalculateDefaultActionButtonTitle);
			_isStopOrRestartCopyingButtonVisibleField =
				CalculatedFields.CreateCalculatedField(this, nameof(DefaultActionButtonVisible), CalculateDefaultActionButtonVisible);
			// Reads _visibleActionMenuItems, so it is refreshed right after every rebuild of that
			// collection in ActionMenuItemIsVisibleChanged.
			_isActionMenuButtonVisibleField =
				CalculatedFields.CreateCalculatedField(
					this,
					nameof(IsActionMenuButtonVisible),
					() => _visibleActionMenuItems.Any());
			_isWarningVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsWarningVisible), CalculateIsWarningVisible);

			VisibleActionMenuItems = _visibleActionMenuItems.AsUIThreadCollection();

			// The dialog gets PublicCancellationToken.None, so it is not tied to this screen's
			// cancellation token.
			ConfirmationRequiredForInteractWithStrategiesCommand = asyncMobileRelayCommandFactory.Create(
				async () => await confirmationRequiredDialogService.ShowForInteractWithStrategies(PublicCancellationToken.None));
		}

		public bool IsWarningVisible => _isWarningVisible.Value;

		// The base tabbed view model uses this map to resolve the view model interface for each
		// tab kind.
		protected override Dictionary<FollowerDetailsTabKind, Type> TabKindToViewModelTypeDictionary { get; } =
			new Dictionary<FollowerDetailsTabKind, Type>
			{
				[FollowerDetailsTabKind.Performance] = typeof(IFollowerPerformanceTabViewModel),
				[FollowerDetailsTabKind.Positions] = typeof(ICopyPositionsTabViewModel),
				[FollowerDetailsTabKind.History] = typeof(ICopyDealsHistoryTabViewModel),
			};

		public string DefaultActionButtonTitle => _stopOrRestartCopyingButtonTitleField.Value;

		// Set by RecreateDefaultActionAndActionMenu to the main item's command. It is null when
		// the follower is Stopping, Error or Closed.
		public IMobileCommand? DefaultActionButtonCommand { get; private set; }

		public IEnumerable<IActionMenuItemViewModel> ActionMenuItems { get; private set; } = Array.Empty<IActionMenuItemViewModel>();

		public bool DefaultActionButtonVisible => _isStopOrRestartCopyingButtonVisibleField.Value;

		public bool IsGrayedBackgroundVisible
		{
			get => _isGrayedBackgroundVisible;
			set => SetProperty(ref _isGrayedBackgroundVisible, value);
		}

		public IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }

		public override string Title => _titleField.Value;

		public IUIThreadCollection<IActionMenuItemViewModel> VisibleActionMenuItems { get; }

		public bool IsActionMenuButtonVisible => _isActionMenuButtonVisibleField.Value;

		// Returns false before a follower is loaded. After that, the warning shows when the
		// availability provider reports the follower as unavailable.
		private bool CalculateIsWarningVisible()
		{
			var follower = _followerContext?.Follower;

			if (follower == null)
				return false;

			return !_followerAccountAvailabilityProvider.IsFollowerAvailableForNotOAuthBuild(follower);
		}

		// Runs the base initialization first. If no follower exists for the id, the screen is
		// closed and every field stays null, so none of the later steps run.
		protected override async Task InitializeAsync(
			FollowerDetailsViewModelParameters parameters,
			IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			var followerContext = await _followerContextFactory.CreateAsync(parameters.FollowerId, cancellationToken);

			if (followerContext == null)
			{
				_navigationService.TryDisposeAndClose(this);
				return;
			}

			_followerContext = followerContext;
			// The warning is refreshed once the context is assigned, because its value depended on
			// the null context until now.
			_isWarningVisible.Refresh();
			// Both events share one handler, so either kind of change rebuilds the whole action
			// set.
			followerContext.FollowerChanged += OnFollowerUpdated;
			followerContext.FollowerOrStrategyUpdated += OnFollowerUpdated;

			// For a closed provider no strategy provider context is created, and AddTabs then
			// passes null to the tabs factory.
			if (followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Closed)
			{
				_strategyProviderContext = await _strategyProviderContextFactory.CreateAsync(
					followerContext.Follower.StrategyProvider.Id,
					null,
					cancellationToken);
			}

			// All three calls below require _followerContext to be set, so they must stay after
			// the assignment above.
			UpdateViewModels();
			SendAnalyticEvent();
			AddTabs();
		}

		// Fire-and-forget: InitializeAsync does not wait for it, so tabs may be added before the
		// equity lookup finishes and the event is tracked. An open provider must have non-null
		// Details, which are sent together with the follower equity.
		private async void SendAnalyticEvent()
		{
			var follower = _followerContext.NotNull().Follower;
			var strategyProvider = follower.StrategyProvider;
			var isClosed = strategyProvider.Status == StrategyProviderStatus.Closed;

			if (!isClosed)
			{
				var providerDetails = strategyProvider.Details.NotNull();
				var followerEquity = await _followerEquityProvider.GetFollowerEquityAsync(follower, PublicCancellationToken.None);

				var analyticEvent = new InvestmentStrategyOpenedEvent(strategyProvider.Id, false, providerDetails.CreationUtcTime,
					providerDetails.ProviderAllTimeTwroi, providerDetails.Leverage,
					providerDetails.DepositCurrency, providerDetails.IsLive, followerEquity);

				_analyticService.Track(analyticEvent);
				return;
			}

			// A closed provider is tracked with the closed flag set to true and every detail value
			// null.
			var analyticEvent2 = new InvestmentStrategyOpenedEvent(strategyProvider.Id, true, null, null, null, null, null, null);

			_analyticService.Track(analyticEvent2);
		}

		// Handles both context events. It refreshes the warning and then rebuilds everything
		// UpdateViewModels covers.
		private void OnFollowerUpdated()
		{
			_logger.Info("OnFollowerUpdated");
			_isWarningVisible.Refresh();
			UpdateViewModels();
		}

		// Title, collateral popup and action set are updated in that order on every follower
		// change.
		private void UpdateViewModels()
		{
			_titleField.Refresh();
			NotifyUserAboutCollateralOver();
			RecreateDefaultActionAndActionMenu();
		}

		// Shows a popup only when the collateral calculator forbids restarting copying. Any
		// earlier popup is closed first, so at most one is open. When a restart is allowed, the
		// method returns early and leaves any earlier popup open.
		private void NotifyUserAboutCollateralOver()
		{
			if (_followerContext == null)
				return;

			if (_restartCopyingAllowedByCollateralFlagCalculator.CanRestartCopy(_followerContext.Follower))
				return;

			_hangingPopupNotification?.Close();

			_hangingPopupNotification =
				_hangingPopupNotificationFactory.CreateInformation(
					MobileStrings.Info,
					MobileStrings.FollowingIsNotAllowedForThisAccountPleaseContactYourBroker);

			_hangingPopupNotification.Show();
		}

		// Unsubscribes from the old items before the provider that created them is disposed. This
		// keeps items from a previous provider from calling back into this view model.
		private void RecreateDefaultActionAndActionMenu()
		{
			foreach (var actionMenuItem in ActionMenuItems)
				actionMenuItem.IsVisibleChanged -= ActionMenuItemIsVisibleChanged;

			_followerActionMenuItemsProvider?.Dispose();

			_followerActionMenuItemsProvider = _followerActionMenuItemsProviderFactory.Create(
				_followerContext.NotNull().Follower,
				ActionMenuLocation.FollowerDetailsScreen
			);

			var actionMenuItems = _followerActionMenuItemsProvider.NotNull().MenuItems;

			switch (_followerContext.NotNull().Follower.FollowerStatus)
			{
				case FollowerStatus.Running:
				{
					// Single throws unless the provider returns exactly one item of this type. The
					// same holds for the restart item in the Paused case.
					_mainActionViewModel = actionMenuItems.OfType<IAddFundsMenuItemViewModel>().Single();
					DefaultActionButtonCommand = _mainActionViewModel.NotNull().Command;
					break;
				}
				case FollowerStatus.Paused:
				{
					_mainActionViewModel = actionMenuItems.OfType<IRestartCopyingMenuItemViewModel>().Single();
					DefaultActionButtonCommand = _mainActionViewModel.NotNull().Command;
					break;
				}
				case FollowerStatus.Stopping:
				case FollowerStatus.Error:
				case FollowerStatus.Closed:
				{
					_mainActionViewModel = null;
					DefaultActionButtonCommand = null;
					break;
				}
				// Any status not listed above throws, which also stops the rebuild before
				// ActionMenuItems is replaced.
				default:
				{
					throw new ArgumentOutOfRangeException();
				}
			}

			// The main action is removed from the menu by reference so it appears only on the
			// default button and not again as a menu entry. For Stopping, Error and Closed it is null, so
			// every item stays in the menu.
			ActionMenuItems = actionMenuItems.Where(m => m != _mainActionViewModel).ToArray();

			// The title is refreshed only after _mainActionViewModel is reassigned, because for
			// Running and Paused it reads that item's Caption.
			_stopOrRestartCopyingButtonTitleField.Refresh();
			_isStopOrRestartCopyingButtonVisibleField.Refresh();

			RaisePropertyChanged(nameof(DefaultActionButtonCommand));
			RaisePropertyChanged(nameof(ActionMenuItems));

			// Called directly to fill the visible list for the new items, since the subscriptions
			// below only catch later visibility changes.
			ActionMenuItemIsVisibleChanged();

			foreach (var actionMenuItem in ActionMenuItems)
				actionMenuItem.IsVisibleChanged += ActionMenuItemIsVisibleChanged;
		}

		private void ActionMenuItemIsVisibleChanged()
		{
			UpdateVisibleActionMenuItems();
			_isActionMenuButtonVisibleField.Refresh();
		}

		// Example: if ActionMenuItems has three items and only the second is hidden, the
		// collection ends up holding the first and third, in that order.
		private void UpdateVisibleActionMenuItems()
		{
			_visibleActionMenuItems.Clear();

			foreach (var actionMenuItem in ActionMenuItems)
			{
				if (actionMenuItem.IsVisible)
					_visibleActionMenuItems.Add(actionMenuItem);
			}
		}

		private void AddTabs()
		{
			// _strategyProviderContext may be null here when the provider was closed during
			// initialization.
			_followerDetailsTabsProvider = _followerDetailsTabsProviderFactory.Create(_followerContext, _strategyProviderContext);
			AddTabs(_followerDetailsTabsProvider.NotNull().Tabs);
		}

		// For example, a Running follower shows the add-funds item's Caption and a Stopping
		// follower shows the localized Stopping text. A Closed follower, or a screen with no
		// context, shows an empty string.
		private string CalculateDefaultActionButtonTitle()
		{
			switch (_followerContext?.Follower.FollowerStatus)
			{
				case FollowerStatus.Running: return _mainActionViewModel.NotNull().Caption;
				case FollowerStatus.Paused: return _mainActionViewModel.NotNull().Caption;
				case FollowerStatus.Stopping: return MobileStrings.Stopping;
				case FollowerStatus.Error: return MobileStrings.Error;
				default: return string.Empty;
			}
		}

		// Depends only on the provider status, not on the follower status. A Closed follower whose
		// provider is open still counts as visible, with an empty title and a null command.
		private bool CalculateDefaultActionButtonVisible() =>
			_followerContext != null && _followerContext.Follower.StrategyProvider.Status != StrategyProviderStatus.Closed;

		// Handlers are detached before the context is disposed so it can no longer call
		// OnFollowerUpdated. Nulling the fields makes a second call do nothing.
		private void DisposesFollowerContext()
		{
			if (_followerContext == null)
				return;

			_followerContext.FollowerChanged -= OnFollowerUpdated;
			_followerContext.FollowerOrStrategyUpdated -= OnFollowerUpdated;
			_followerContext.Dispose();
			_followerContext = null;

			_strategyProviderContext?.Dispose();
			_strategyProviderContext = null;

			_followerActionMenuItemsProvider?.Dispose();
			_followerActionMenuItemsProvider = null;
		}

		// Unsubscribes from the menu items first, then releases the contexts, the tabs provider,
		// the popup and the command, and calls the base Dispose last.
		public override void Dispose()
		{
			foreach (var actionMenuItem in ActionMenuItems)
				actionMenuItem.IsVisibleChanged -= ActionMenuItemIsVisibleChanged;

			DisposesFollowerContext();
			_followerDetailsTabsProvider?.Dispose();

			_hangingPopupNotification?.Close();
			ConfirmationRequiredForInteractWithStrategiesCommand.Dispose();

			base.Dispose();
		}
	}

	/// <summary>
	/// Init parameters for the screen. Create fills in the follower id and always opens on the
	/// Performance tab.
	/// </summary>
	public class FollowerDetailsViewModelParameters : TabbedViewModelInitParameters<FollowerDetailsTabKind>
	{
		/// <summary>
		/// The setter is private, so outside this class the id can only be set through Create.
		/// </summary>
		public long FollowerId { get; private set; }

		public static FollowerDetailsViewModelParameters Create(long followerId)
		{
			return new FollowerDetailsViewModelParameters
			{
				FollowerId = followerId,
				DesiredTabKind = FollowerDetailsTabKind.Performance
			};
		}
	}
}
