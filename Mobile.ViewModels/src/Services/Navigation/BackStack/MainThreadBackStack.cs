/*
 * Holds the back stack as an observable list that changes only on the main thread. Callers see it
 * through a read-only wrapper, so Push and Delete are the only ways to change it, and both log the
 * item's type and hash code.
 */
using System.Collections.ObjectModel;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading.Asserts;

namespace Mobile.ViewModels.Services.Navigation.BackStack;

public class MainThreadBackStack : IMainThreadBackStack
{
  private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (MainThreadBackStack));
  private readonly ObservableCollection<IBackStackItem> _backStack;

  public MainThreadBackStack()
  {
    this._backStack = new ObservableCollection<IBackStackItem>();
    this.BackStack = new ReadOnlyObservableCollection<IBackStackItem>(this._backStack);
  }

  public void Delete(IBackStackItem backStackItem)
  {
    ThreadAssert.IsMain();
    MainThreadBackStack._logger.Info(string.Format("Delete {0}, backStackItem.HashCode: {1}", backStackItem.ViewModelType.Name, backStackItem.GetHashCode()));
    // Removes the first equal item; an item that is not in the stack leaves it unchanged.
    this._backStack.Remove(backStackItem);
  }

  public void Push(IBackStackItem backStackItem)
  {
    ThreadAssert.IsMain();
    MainThreadBackStack._logger.Info(string.Format("Push {0}, backStackItem.HashCode: {1}", backStackItem.ViewModelType.Name, backStackItem.GetHashCode()));
    this._backStack.Add(backStackItem);
  }

  public ReadOnlyObservableCollection<IBackStackItem> BackStack { get; }
}
