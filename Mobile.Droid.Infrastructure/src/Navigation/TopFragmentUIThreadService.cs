using System.Linq;
using AndroidX.Fragment.App;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.Infrastructure.Navigation
{
  /// <summary>
  /// The top fragment is the last screen (a back stack view) added to the main activity that is not hidden; dialogs
  /// are added after the screens, so an open dialog is the top. The pages of a tabbed screen are its own child
  /// fragments.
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
      .LastOrDefault(fragment => fragment is IFragmentWithDataContext && fragment is IBackStackView && fragment.IsAdded && !fragment.IsHidden) as IFragmentWithDataContext;
  }
}
