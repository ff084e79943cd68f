/*
 * Backs one follower row in the copying tab. It exposes the follower's copying status and its
 * description, the collateral flag, the strategy provider's name and stopped-or-deleted flag, the
 * formatted equity, the all-time ROI, the action menu and a command that opens the follower's
 * details page. Each shown value is read from a calculated field built on a lambda. Each event
 * handler refreshes only the fields whose inputs come from the source that raised it. Dispose
 * undoes every subscription the constructor made and disposes what the constructor created; a
 * second Dispose only logs.
 */
using Core.Container;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Equality;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.ActionMenu;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
  public sealed class FollowerViewModel : ViewModel, IFollowerViewModel, Mobile.Domain.Localization.ICurrentCultureChangedListener
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FollowerViewModel));
    private readonly IFollowerActionMenuItemsProvider _actionMenuItemsProvider;
    private readonly ICalculatedField<string> _copyingStatusDescriptionField;
    private readonly ICalculatedField<CopyingStatus> _copyingStatusField;
    private readonly ICurrentCultureService _currentCultureService;
    private readonly ICalculatedField<string> _equityTextField;
    private readonly IFollowerAccountAvailabilityProvider _followerAccountAvailabilityProvider;
    private readonly IFollowerEquityValueSource _followerEquityValueSource;
    private readonly ICalculatedField<bool> _isActionMenuButtonVisibleField;
    private readonly ICalculatedField<bool> _isCollateralOverField;
    private readonly INavigationService _navigationService;
    private readonly IStrategyProvider _strategyProvider;

    private readonly ICalculatedField<bool> _strategyProviderHasStoppedOrDeletedField;
    private readonly ICalculatedField<string> _strategyProviderNameField;
    private readonly ObservableCollection<IViewModel> _visibleActionMenuItems;

    private bool _disposed;

    /// <summary>
    /// Amounts are formatted in the deposit currency with the given digits. The equity source, ROI
    /// view model and menu provider are created here and released in Dispose.
    /// </summary>
    public FollowerViewModel(IFollower follower, string depositCurrency, int depositCurrencyDigits,
      IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
      IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
      IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
      INavigationService navigationService, INavigationCommandFactory navigationCommandFactory,
      IMoneyFormatter moneyFormatter, ICurrentCultureService currentCultureService,
      IFollowerAccountAvailabilityProvider followerAccountAvailabilityProvider)
    {
      Follower = follower;
      // Kept in a field so that Dispose unsubscribes from the same provider instance the
      // constructor subscribed to. The stopped-or-deleted check reads Follower.StrategyProvider on
      // each call instead.
      _strategyProvider = follower.StrategyProvider;
      _navigationService = navigationService;
      _currentCultureService = currentCultureService;
      _followerAccountAvailabilityProvider = followerAccountAvailabilityProvider;

      _followerEquityValueSource = followerEquityValueSourceFactory.Create(follower);
      AllTimeRoiViewModel = followerAllTimeRoiValueSourceFactory.Create(follower).ToThreadSafeViewModel();
      _actionMenuItemsProvider = followerActionMenuItemsProviderFactory.Create(follower, ActionMenuLocation.CopyingTab);
      ActionMenuItems = _actionMenuItemsProvider.MenuItems;
      // Only UpdateVisibleActionMenuItems changes this list; bindings see it through the UI-thread
      // wrapper exposed as VisibleActionMenuItems.
      _visibleActionMenuItems = new ObservableCollection<IViewModel>();
      VisibleActionMenuItems = _visibleActionMenuItems.AsUIThreadCollection();
      ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);

      _copyingStatusField = this.CreateCalculatedField(nameof(CopyingStatus), () => Follower.ToCopyingStatus());
      _copyingStatusDescriptionField = this.CreateCalculatedField(nameof(CopyingStatusDescription), () => Follower.CalculateCopyingStatusDescription());
      _isCollateralOverField = this.CreateCalculatedField(nameof(IsCollateralOver), () => Follower.IsCollateralOver);
      _strategyProviderNameField = this.CreateCalculatedField(nameof(StrategyProviderName), () => _strategyProvider.Name);
      _strategyProviderHasStoppedOrDeletedField = this.CreateCalculatedField(nameof(StrategyProviderHasStoppedOrDeleted), CalculateStrategyProviderHasStoppedOrDeleted);
      // With no equity value the text is "-"; otherwise the value is formatted in the deposit
      // currency with depositCurrencyDigits digits. The field is refreshed whenever the equity
      // source raises Invalidated.
      _equityTextField = this.CreateCalculatedField(nameof(EquityText), () => _followerEquityValueSource.Value.HasValue
        ? moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_followerEquityValueSource.Value.Value, depositCurrency, depositCurrencyDigits)
        : "-");
      // The calculation reads _visibleActionMenuItems, so ActionMenuItemIsVisibleChanged refills
      // that list before it refreshes this field.
      _isActionMenuButtonVisibleField = this.CreateCalculatedField(nameof(IsActionMenuButtonVisible), CalculateIsActionMenuButtonVisible);

      // Every subscription added here is removed in Dispose, so any new one needs a matching
      // removal there.
      Follower.Updated += OnFollowerUpdated;
      _strategyProvider.Updated += OnStrategyProviderUpdated;
      _followerEquityValueSource.Invalidated += RefreshEquityTextField;
      _currentCultureService.CurrentCultureChangedEvent.AddListener(this);
      // Only IActionMenuItemViewModel entries are watched, and other kinds of entries in
      // ActionMenuItems never reach the visible list.
      foreach (IActionMenuItemViewModel viewModel in ActionMenuItems.OfType<IActionMenuItemViewModel>())
      {
        viewModel.IsVisibleChanged += ActionMenuItemIsVisibleChanged;
      }

      // Fills the visible list once, before any IsVisibleChanged event has fired.
      UpdateVisibleActionMenuItems();
    }

    public IFollower Follower { get; }

    /// <summary>
    /// A culture change recomputes only the status description; the other fields keep their values
    /// until their own source raises an event.
    /// </summary>
    public void OnCurrentCultureChanged()
    {
      _copyingStatusDescriptionField.Refresh();
    }

    public IUIThreadCollection<IViewModel> VisibleActionMenuItems { get; }

    public CopyingStatus CopyingStatus => _copyingStatusField.Value;

    public bool IsCollateralOver => _isCollateralOverField.Value;

    public string CopyingStatusDescription => _copyingStatusDescriptionField.Value;

    public bool StrategyProviderHasStoppedOrDeleted => _strategyProviderHasStoppedOrDeletedField.Value;

    public string StrategyProviderName => _strategyProviderNameField.Value;

    public string EquityText => _equityTextField.Value;


    public IThreadSafeValueSourceViewModel<decimal?> AllTimeRoiViewModel { get; }

    public IEnumerable<IViewModel> ActionMenuItems { get; }

    public IMobileCommand ShowDetailsCommand { get; }

    public bool IsActionMenuButtonVisible => _isActionMenuButtonVisibleField.Value;

    /// <summary>
    /// Returns false whenever the account availability check fails, whatever the menu holds.
    /// Otherwise it returns true when the visible list holds at least one IActionMenuItemViewModel.
    /// </summary>
    private bool CalculateIsActionMenuButtonVisible()
    {
      if (!_followerAccountAvailabilityProvider.IsFollowerAvailableForNotOAuthBuild(Follower))
      {
        return false;
      }
      return _visibleActionMenuItems.OfType<IActionMenuItemViewModel>().Any();
    }

    /// <summary>
    /// The order matters: the list is rebuilt first because the button-visibility calculation reads
    /// it.
    /// </summary>
    private void ActionMenuItemIsVisibleChanged()
    {
      UpdateVisibleActionMenuItems();
      _isActionMenuButtonVisibleField.Refresh();
    }

    /// <summary>
    /// Rebuilds the list from scratch: this view model always comes first, then each visible menu
    /// item in ActionMenuItems order. For example, with three items where the second is hidden, the
    /// list becomes [this, item 1, item 3].
    /// </summary>
    private void UpdateVisibleActionMenuItems()
    {
      _visibleActionMenuItems.Clear();
      _visibleActionMenuItems.Add(this);
      foreach (IActionMenuItemViewModel viewModel in ActionMenuItems.OfType<IActionMenuItemViewModel>())
      {
        if (viewModel.IsVisible)
        {
          _visibleActionMenuItems.Add(viewModel);
        }
      }
    }

    private void RefreshEquityTextField()
    {
      _equityTextField.Refresh();
    }

    private void ShowDetails()
    {
      // Only the follower's Id is passed, and the details page is pushed by its type with those
      // parameters.
      var followerDetailsViewModelParameters = FollowerDetailsViewModelParameters.Create(Follower.Id);
      _navigationService.Push(typeof(FollowerDetailsViewModel), followerDetailsViewModelParameters);
    }

    /// <summary>
    /// Returns true when the provider has no Details or its status is Stopped or Deleted. Any other
    /// status with Details present gives false.
    /// </summary>
    private bool CalculateStrategyProviderHasStoppedOrDeleted()
    {
      if (Follower.StrategyProvider.Details == null)
      {
        return true;
      }
      if (Follower.StrategyProvider.Status == StrategyProviderStatus.Stopped)
      {
        return true;
      }
      if (Follower.StrategyProvider.Status == StrategyProviderStatus.Deleted)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Follower changes feed the collateral flag, the copying status and the status description.
    /// </summary>
    private void OnFollowerUpdated()
    {
      _isCollateralOverField.Refresh();
      _copyingStatusField.Refresh();
      _copyingStatusDescriptionField.Refresh();
    }

    /// <summary>
    /// Provider changes feed the name, the stopped-or-deleted flag and the status description, so
    /// the description refreshes on both follower and provider updates.
    /// </summary>
    private void OnStrategyProviderUpdated()
    {
      _strategyProviderNameField.Refresh();
      _copyingStatusDescriptionField.Refresh();
      _strategyProviderHasStoppedOrDeletedField.Refresh();
    }

    /// <summary>
    /// A repeated call logs a developer error and returns without touching anything. Otherwise it
    /// removes every handler the constructor added, then disposes the equity source, the ROI view
    /// model, the menu provider and the details command.
    /// </summary>
    public void Dispose()
    {
      if (_disposed)
      {
        _logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
        return;
      }
      _disposed = true;
      Follower.Updated -= OnFollowerUpdated;
      _strategyProvider.Updated -= OnStrategyProviderUpdated;
      _followerEquityValueSource.Invalidated -= RefreshEquityTextField;
      _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
      foreach (IActionMenuItemViewModel viewModel in ActionMenuItems.OfType<IActionMenuItemViewModel>())
      {
        viewModel.IsVisibleChanged -= ActionMenuItemIsVisibleChanged;
      }
      _followerEquityValueSource.Dispose();
      AllTimeRoiViewModel.Dispose();
      _actionMenuItemsProvider.Dispose();
      ShowDetailsCommand.Dispose();
    }
  }
}
