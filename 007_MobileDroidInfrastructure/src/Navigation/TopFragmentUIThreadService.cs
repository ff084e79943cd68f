using System.Linq;
using AndroidX.Fragment.App;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.Infrastructure.Navigation
{
  /// <summary>
  /// The top fragment is the last screen or dialog (a fragment showing a navigatable view model, not a tab's page)
  /// added to the main activity that is not hidden; dialogs are added after the screens, so an open dialog is the top.
  /// </summary>
  public class TopFragmentUIThreadService : ITopFragmentUIThreadService
  {
    private readonly IMainActivityUIThreadApplicationState _mainActivityState;

    public TopFragmentUIThreadService(IMainActivityUIThreadApplicationState mainActivityState)
    {
      _mainActivityState = mainActivityState;
    }

    public IFragmentWithDataContext TopFragment =>
      (_mainActivityState.MainActivity as FragmentActivity)?.SupportFragmentManager.Fragments
      .LastOrDefault(fragment => fragment is IFragmentWithDataContext { DataContext: INavigatableViewModel } && fragment.IsAdded && !fragment.IsHidden) as IFragmentWithDataContext;
  }
}
