/*
 * Registers an app-wide activity lifecycle listener in the constructor and works out which
 * activity is the main one and whether it is paused. The nested LifecycleCallbacks object forwards
 * the created, resumed, paused and destroyed events to the owner's private handlers, and ignores
 * started, stopped and save-state. A count of live activities picks the main activity, and only
 * that activity's resume and pause change IsPaused and IsActive. Dispose unregisters the listener
 * before releasing it.
 */
using System;
using Android.App;
using Android.OS;
using Mobile.Infrastructure.Application;
using AndroidApplication = Android.App.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
  /// <summary>
  /// Follows the main activity: the activity created while no other activity of the app is alive,
  /// the root of the app's task. Active while it is resumed; paused from its pause to its next resume.
  /// </summary>
  public class MainActivityUIThreadApplicationState : ApplicationStateBase, IMainActivityUIThreadApplicationState, IDisposable
  {
    /// <summary>
    /// This is kept so that Dispose can unregister the same instance the constructor registered.
    /// </summary>
    private readonly LifecycleCallbacks _lifecycleCallbacks;

    private Activity _mainActivity;

    /// <summary>
    /// Every create adds one and every destroy takes one away, whichever activity it is.
    /// </summary>
    private int _aliveActivitiesCount;

    public MainActivityUIThreadApplicationState()
    {
      _lifecycleCallbacks = new LifecycleCallbacks(this);
      ((AndroidApplication)AndroidApplication.Context).RegisterActivityLifecycleCallbacks(_lifecycleCallbacks);
    }

    public bool IsPaused { get; private set; }

    public Activity MainActivity => _mainActivity;

    private void OnActivityCreated(Activity activity)
    {
      // The post-increment compares the old value, so only an activity created while none is alive
      // becomes main. For example, A is created at count 0 and becomes main (count 1), then B is
      // created at count 1 and is ignored (count 2). If the main activity is destroyed while
      // others live, no new main is chosen until the count is back to 0.
      if (_aliveActivitiesCount++ == 0)
      {
        _mainActivity = activity;
      }
    }

    private void OnActivityResumed(Activity activity)
    {
      // Resumes of other activities, such as dialogs or pushed screens, leave the state unchanged.
      if (activity != _mainActivity)
      {
        return;
      }

      IsPaused = false;
      IsActive = true;
    }

    private void OnActivityPaused(Activity activity)
    {
      if (activity != _mainActivity)
      {
        return;
      }

      IsPaused = true;
      IsActive = false;
    }

    private void OnActivityDestroyed(Activity activity)
    {
      // The count goes down before the check, so non-main activities are counted down as well.
      _aliveActivitiesCount--;
      if (activity != _mainActivity)
      {
        return;
      }

      _mainActivity = null;
      IsPaused = false;
      // After destroy the state is neither active nor paused, unlike after a pause.
      IsActive = false;
    }

    public void Dispose()
    {
      ((AndroidApplication)AndroidApplication.Context).UnregisterActivityLifecycleCallbacks(_lifecycleCallbacks);
      // The listener is unregistered first, so the application stops calling into the peer before
      // it is disposed.
      _lifecycleCallbacks.Dispose();
    }

    /// <summary>
    /// The Java-side listener passed to Android, which is why it derives from Java.Lang.Object.
    /// </summary>
    private sealed class LifecycleCallbacks : global::Java.Lang.Object, AndroidApplication.IActivityLifecycleCallbacks
    {
      private readonly MainActivityUIThreadApplicationState _owner;

      public LifecycleCallbacks(MainActivityUIThreadApplicationState owner)
      {
        _owner = owner;
      }

      public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => _owner.OnActivityCreated(activity);

      public void OnActivityStarted(Activity activity)
      {
      }

      public void OnActivityResumed(Activity activity) => _owner.OnActivityResumed(activity);

      public void OnActivityPaused(Activity activity) => _owner.OnActivityPaused(activity);

      public void OnActivityStopped(Activity activity)
      {
      }

      public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
      {
      }

      public void OnActivityDestroyed(Activity activity) => _owner.OnActivityDestroyed(activity);
    }
  }
}
