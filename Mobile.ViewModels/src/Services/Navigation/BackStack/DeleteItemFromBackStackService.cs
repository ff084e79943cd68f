/*
 * Removes screens from the main-thread back stack, disposing each item before removing it. Closing
 * a view model also closes every screen pushed above it. When the stack ends up empty, the app is
 * killed through a call queued on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation.BackStack;

[Export(InstanceKind.InstancePerDependency, typeof (IDeleteItemFromBackStackService))]
public class DeleteItemFromBackStackService : IDeleteItemFromBackStackService
{
  private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (DeleteItemFromBackStackService));
  private readonly IKillApplicationService _killApplicationService;
  private readonly IMainThreadBackStack _mainThreadBackStack;
  private readonly INavigationState _navigationState;
  private readonly IUIThreadDispatcher _uiThreadDispatcher;

  public DeleteItemFromBackStackService(IMainThreadBackStack mainThreadBackStack, IUIThreadDispatcher uiThreadDispatcher, IKillApplicationService killApplicationService, INavigationState navigationState)
  {
    this._mainThreadBackStack = mainThreadBackStack;
    this._uiThreadDispatcher = uiThreadDispatcher;
    this._killApplicationService = killApplicationService;
    this._navigationState = navigationState;
  }

  public void TryDisposeAndDelete(IBackStackItem itemToClose)
  {
    // Dispose runs before removal, so the item is already disposed when the collection reports
    // that it was removed.
    ThreadAssert.IsMain();
    itemToClose.Dispose();
    this._mainThreadBackStack.Delete(itemToClose);
  }

  public void TryDisposeAndDelete(INavigatableViewModel viewModel)
  {
    if (this._navigationState.IsLocked)
      return;
    ThreadAssert.IsMain();
    DeleteItemFromBackStackService._logger.Info(string.Format("Close {0} {1}", viewModel.GetType().Name, viewModel.GetHashCode()));
    int viewModelIndex = this.GetViewModelIndexInBackstack(viewModel);
    if (viewModelIndex == -1)
    {
      DeleteItemFromBackStackService._logger.Warn(string.Format("There is no {0} for {1} {2}", "IBackStackItem", viewModel.GetType().Name, viewModel.GetHashCode()));
    }
    else
    {
      if (viewModelIndex != this._mainThreadBackStack.BackStack.Count - 1)
        DeleteItemFromBackStackService._logger.Info("Closing of not top screen, all screens above will also be closed");
      // Deletes the found item and everything above it, top first; with four items and the view
      // model at index 1, items 3, 2 and 1 are removed.
      this.DeleteStartingFromIndex(viewModelIndex);
      // An empty stack means the last screen was closed, so app termination is scheduled
      // asynchronously instead of running inside this call.
      if (!this._mainThreadBackStack.BackStack.Any<IBackStackItem>())
      {
        this._uiThreadDispatcher.ExecuteAsync(() => this._killApplicationService.KillApplication(), DispatcherPriority.Normal, PublicCancellationToken.None);
      }
    }
  }

  public void DeleteStartingFromIndex(int index)
  {
    // Items are copied top first into a separate list because each deletion shrinks the collection
    // that the loop would otherwise index. An index at or beyond Count deletes nothing, index 0
    // clears the stack, and the index must not be negative.
    List<IBackStackItem> backStackItemList = new List<IBackStackItem>();
    for (int index1 = this._mainThreadBackStack.BackStack.Count - 1; index1 >= index; --index1)
      backStackItemList.Add(this._mainThreadBackStack.BackStack[index1]);
    foreach (IBackStackItem itemToClose in backStackItemList)
      this.TryDisposeAndDelete(itemToClose);
  }

  private int GetViewModelIndexInBackstack(INavigatableViewModel viewModel)
  {
    for (int viewModelInBackstack = 0; viewModelInBackstack < this._mainThreadBackStack.BackStack.Count; ++viewModelInBackstack)
    {
      // The match is by reference on the item's view model, and the lowest index wins; -1 means
      // that no item holds it.
      if ((object) this._mainThreadBackStack.BackStack[viewModelInBackstack].ViewModel == (object) viewModel)
        return viewModelInBackstack;
    }
    return -1;
  }
}
