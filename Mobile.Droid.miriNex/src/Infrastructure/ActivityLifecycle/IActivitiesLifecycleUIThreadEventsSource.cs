using System;
using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    /// <summary>Activity lifecycle events, raised on the UI thread as Android reports them.</summary>
    public interface IActivitiesLifecycleUIThreadEventsSource
    {
        event Action<Activity> ActivityCreated;

        event Action<Activity> ActivityStarted;

        event Action<Activity> ActivityStopped;

        event Action<Activity> ActivityDestroyed;
    }
}
