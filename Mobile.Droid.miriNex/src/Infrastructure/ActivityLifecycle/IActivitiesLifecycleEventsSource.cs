using System;
using Android.App;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    /// <summary>Activity lifecycle events, raised on the main thread.</summary>
    public interface IActivitiesLifecycleEventsSource
    {
        event Action<Activity> ActivityCreated;
    }
}
