using System;
using Android.App;
using Android.OS;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using AndroidApplication = Android.App.Application;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
  /// <summary>
  /// Keeps the class name of the last resumed activity in shared preferences. What is found there
  /// when the process starts is what was on screen when the process last ended, so the media
  /// picker's name there means the system killed the app while the picker was open.
  /// </summary>
  public class LastActivityWasMediaPickerWhenAppWasKilledDetector : ILastActivityWasMediaPickerWhenAppWasKilledDetector, IDisposable
  {
    private const string LastResumedActivityKey = "last.resumed.activity.droid";

    private const string MediaPickerActivityName = "MediaPickerActivity";

    private readonly IDroidSharedPreferencesService _sharedPreferencesService;

    private readonly LifecycleCallbacks _lifecycleCallbacks;

    public LastActivityWasMediaPickerWhenAppWasKilledDetector(IDroidSharedPreferencesService sharedPreferencesService)
    {
      _sharedPreferencesService = sharedPreferencesService;
      // Read before any activity of this run is resumed and overwrites the value.
      Value = _sharedPreferencesService.ReadString(LastResumedActivityKey) == MediaPickerActivityName;

      _lifecycleCallbacks = new LifecycleCallbacks(this);
      ((AndroidApplication)AndroidApplication.Context).RegisterActivityLifecycleCallbacks(_lifecycleCallbacks);
    }

    public bool Value { get; }

    private void OnActivityResumed(Activity activity)
    {
      _sharedPreferencesService.PutString(LastResumedActivityKey, activity.GetType().Name);
    }

    public void Dispose()
    {
      ((AndroidApplication)AndroidApplication.Context).UnregisterActivityLifecycleCallbacks(_lifecycleCallbacks);
      _lifecycleCallbacks.Dispose();
    }

    private sealed class LifecycleCallbacks : global::Java.Lang.Object, AndroidApplication.IActivityLifecycleCallbacks
    {
      private readonly LastActivityWasMediaPickerWhenAppWasKilledDetector _owner;

      public LifecycleCallbacks(LastActivityWasMediaPickerWhenAppWasKilledDetector owner)
      {
        _owner = owner;
      }

      public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
      {
      }

      public void OnActivityStarted(Activity activity)
      {
      }

      public void OnActivityResumed(Activity activity) => _owner.OnActivityResumed(activity);

      public void OnActivityPaused(Activity activity)
      {
      }

      public void OnActivityStopped(Activity activity)
      {
      }

      public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
      {
      }

      public void OnActivityDestroyed(Activity activity)
      {
      }
    }
  }
}
