using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
  /// <summary>
  /// Application state that also reports whether the main activity is paused.
  /// </summary>
  public interface IMainActivityUIThreadApplicationState : IApplicationState
  {
    bool IsPaused { get; }
  }
}
