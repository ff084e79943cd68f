/*
 * Applies navigation to the main-thread back stack: pushing screens, closing them and replacing
 * the whole stack. Each change raises BeforeNavigate first and keeps the current app service in
 * step with the screen's app kind. A push drops an earlier screen of the same type unless that
 * type allows circular navigation. SetBackStack keeps the longest run of matching root screens
 * that can be reinitialized and rebuilds only what lies above it. Removals go through the delete
 * service, which also kills the app when the stack empties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Services.App;
using Mobile.Domain.Services.Apps;
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.ViewModels.Services.Navigation.BackStack;

[Export(InstanceKind.InstancePerDependency, typeof (INavigationServiceInternal))]
public class NavigationService : INavigationServiceInternal
{
  private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (NavigationService));
  private readonly IBackStackItemFactory _backStackItemFactory;
  private readonly IBackStackStateValidationService _backStackStateValidationService;
  private readonly ICurrentAppService _currentAppService;
  private readonly IDeleteItemFromBackStackService _deleteItemFromBackStackService;
  private readonly IMainThreadBackStack _mainThreadBackStack;
  private readonly INavigationState _navigationState;
  private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;

  public NavigationService(IMainThreadBackStack mainThreadBackStack, IBackStackItemFactory backStackItemFactory, IThreadZoneAwareInitializationService threadZoneAwareInitializationService, INavigationState navigationState, ICurrentAppService currentAppService, IBackStackStateValidationService backStackStateValidationService, IDeleteItemFromBackStackService deleteItemFromBackStackService)
  {
    this._navigationState = navigationState;
    this._currentAppService = currentAppService;
    this._backStackStateValidationService = backStackStateValidationService;
    this._deleteItemFromBackStackService = deleteItemFromBackStackService;
    this._mainThreadBackStack = mainThreadBackStack;
    this._backStackItemFactory = backStackItemFactory;
    this._threadZoneAwareInitializationService = threadZoneAwareInitializationService;
  }

  public void Push(INavigatableViewModel viewModel)
  {
    // While navigation is locked, the call is a no-op.
    if (this._navigationState.IsLocked)
      return;
    this.PushInternal(viewModel);
  }

  public void Push(Type viewModelType, object parameter = null)
  {
    ThreadAssert.IsMain();
    // The selected app is updated before the lock check, so it changes even when the push itself
    // is ignored.
    this.TrySetSelectedApp(viewModelType);
    if (this._navigationState.IsLocked)
      return;
    this.PushInternal(viewModelType, parameter);
  }

  public void SetBackStack(IBackStackConfiguration backStackConfiguration)
  {
    if (this._navigationState.IsLocked)
      return;
    // Validation only logs, so an unexpected root is still applied.
    this._backStackStateValidationService.ValidateRoot(backStackConfiguration);
    NavigationService._logger.Info("SetBackStack: " + backStackConfiguration.ToLogString());
    this.SetBackStackInternal(backStackConfiguration);
    // The selected app follows the new top screen; an empty stack leaves it unchanged.
    IBackStackItem backStackItem = this._mainThreadBackStack.BackStack.LastOrDefault<IBackStackItem>();
    if (backStackItem == null)
      return;
    this.TrySetSelectedApp(backStackItem.ViewModelType);
  }

  public void SetBackStack(Type viewModelType, object parameter = null) => this.SetBackStack(new BackStackConfiguration(new[] { new BackStackConfigurationItem(viewModelType, parameter) }));

  public void TryDisposeAndClose(INavigatableViewModel fullScreenViewModel)
  {
    this.RaiseBeforeNavigate();
    Type type = fullScreenViewModel.GetType();
    NavigationService._logger.Info(string.Format("{0} Pop {1} {2}", PerformanceLogMark.NavigationStarted, type.Name, type.GetHashCode()));
    // BeforeNavigate has already been raised even if the delete service then ignores the close
    // because navigation is locked or the view model is not in the stack.
    this._deleteItemFromBackStackService.TryDisposeAndDelete(fullScreenViewModel);
    IBackStackItem backStackItem = this._mainThreadBackStack.BackStack.LastOrDefault<IBackStackItem>();
    if (backStackItem == null)
      return;
    this.TrySetSelectedApp(backStackItem.ViewModelType);
  }

  public event Action BeforeNavigate;

  /// <summary>
  /// With one item left, closing it empties the stack, and the delete service then kills the app.
  /// </summary>
  public bool CanCloseWithoutKillApp() => this._mainThreadBackStack.BackStack.Count > 1;

  private void RaiseBeforeNavigate() => Core.Tools.Extensions.EventExtensions.Raise(this.BeforeNavigate);

  private void TrySetSelectedApp(Type viewModelType)
  {
    AppKind? appKind = viewModelType.ToAppKind();
    if (!appKind.HasValue)
      return;
    this._currentAppService.SelectedApp = appKind.Value;
  }

  private void PushInternal(INavigatableViewModel viewModelInstance)
  {
    ThreadAssert.IsMain();
    Type viewModelType = viewModelInstance.GetType();
    this.PreventCircularNavigationIfNeeded(viewModelType);
    NavigationService._logger.Info(string.Format("{0} Push {1} {2}", PerformanceLogMark.NavigationStarted, viewModelType.Name, viewModelInstance.GetHashCode()));
    this.RaiseBeforeNavigate();
    IBackStackItem backStackItem = this._backStackItemFactory.Create(viewModelInstance);
    this._mainThreadBackStack.Push(backStackItem);
  }

  private void PushInternal(Type viewModelType, object parameter = null)
  {
    ThreadAssert.IsMain();
    this.PreventCircularNavigationIfNeeded(viewModelType);
    NavigationService._logger.Info(PerformanceLogMark.NavigationStarted + " Push " + viewModelType.Name);
    this.RaiseBeforeNavigate();
    IBackStackItem backStackItem = this._backStackItemFactory.Create(viewModelType, parameter);
    this._mainThreadBackStack.Push(backStackItem);
  }

  private void PreventCircularNavigationIfNeeded(Type viewModelType)
  {
    // Example: with A, B, C stacked, pushing another B removes only the existing B, so the stack
    // becomes A, C, B. Only the lowest matching item is removed.
    if (typeof (IViewModelWithAllowedCircularNavigation).IsAssignableFrom(viewModelType))
      return;
    IBackStackItem backStackItemToDelete = this._mainThreadBackStack.BackStack.FirstOrDefault<IBackStackItem>(item => item.ViewModelType == viewModelType);
    if (backStackItemToDelete == null)
      return;
    this.RaiseBeforeNavigate();
    this._deleteItemFromBackStackService.TryDisposeAndDelete(backStackItemToDelete);
  }

  private void SetBackStackInternal(IBackStackConfiguration backStackConfiguration)
  {
    ThreadAssert.IsMain();
    this.RaiseBeforeNavigate();
    int? nullable = this.ReinitializeIfPossible((IReadOnlyList<IBackStackItem>) this._mainThreadBackStack.BackStack, backStackConfiguration.BackStack);
    // Items up to the returned index are kept. Example: current A, B, C and configuration A, B, D,
    // with A and B reinitialized, gives index 1. Deletion then starts at 2, so C goes and D is
    // pushed. A null result rebuilds the whole stack from 0.
    int startIndex = nullable.HasValue ? nullable.GetValueOrDefault() + 1 : 0;
    this._deleteItemFromBackStackService.DeleteStartingFromIndex(startIndex);
    for (int index = startIndex; index < backStackConfiguration.BackStack.Count; ++index)
    {
      IBackStackConfigurationItem backStackConfigurationItem = backStackConfiguration.BackStack[index];
      // Uses the public Push, so each rebuilt screen also sets the selected app, honours the lock
      // and may drop an earlier screen of the same type.
      this.Push(backStackConfigurationItem.ViewModelType, backStackConfigurationItem.ViewModelParameter);
    }
  }

  private int? ReinitializeIfPossible(
    IReadOnlyList<IBackStackItem> currentBackStack,
    IReadOnlyList<IBackStackConfigurationItem> newBackStackConfiguration)
  {
    int? nullable = new int?();
    for (int index = 0; index < Math.Min(currentBackStack.Count, newBackStackConfiguration.Count); ++index)
    {
      IBackStackItem backStackItem = currentBackStack[index];
      IBackStackConfigurationItem backStackConfigurationItem = newBackStackConfiguration[index];
      INavigatableViewModel viewModel = backStackItem.ViewModel;
      // Matching stops at the first position whose live view model is missing or has a different
      // type than configured.
      if (viewModel == null || viewModel.GetType() != backStackConfigurationItem.ViewModelType)
        break;
      // A matching view model that is not initializable does not end the scan but does not move
      // the returned index, so it survives only if a later position reinitializes successfully.
      if (viewModel is IInitializableViewModel viewModel1)
      {
        object parameter = backStackConfigurationItem.ViewModelParameter;
        // A failed reinitialization ends the scan and keeps the last successful index.
        if (!this._threadZoneAwareInitializationService.ReinitializeIfPossible(viewModel1, parameter))
          break;
        nullable = new int?(index);
      }
    }
    return nullable;
  }
}
