using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
  /// <summary>
  /// Application state that also reports whether the main activity is paused.
  /// </summary>
  public interface IMainActivityUIThreadApplicationState : IApplicationState
  {
    bool IsPaused { get; }

    /// <summary>
    /// The first activity created while none was alive, until it is destroyed; otherwise null.
    /// </summary>
    Android.App.Activity MainActivity { get; }
  }
}
