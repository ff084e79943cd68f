using Mobile.Droid.ViewModels.Navigation;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
  /// <summary>
  /// Finishes the main activity, the last one alive when the app is left; nothing happens when it
  /// is already gone.
  /// </summary>
  public class FinishActivityService : IFinishActivityService
  {
    private readonly IMainActivityUIThreadApplicationState _mainActivityState;

    public FinishActivityService(IMainActivityUIThreadApplicationState mainActivityState)
    {
      _mainActivityState = mainActivityState;
    }

    public void FinishLastActivity()
    {
      _mainActivityState.MainActivity?.Finish();
    }
  }
}
