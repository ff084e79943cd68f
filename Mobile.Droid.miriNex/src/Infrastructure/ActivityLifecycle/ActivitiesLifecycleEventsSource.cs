/*
 * Registered as the Android activity lifecycle callbacks, it forwards creation, start, stop and
 * destroy as C# events. Creation has two events under one name, each reached through one of the
 * two interfaces by explicit implementation. Start, stop and destroy fire inline on the calling
 * thread.
 */
using System;
using Android.App;
using Android.OS;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// Takes the application's activity lifecycle callbacks and raises them as events: at once for
    /// UI-thread subscribers, through the main-thread dispatcher for the others.
    /// </summary>
    public class ActivitiesLifecycleEventsSource : Java.Lang.Object, Application.IActivityLifecycleCallbacks,
        IActivitiesLifecycleEventsSource, IActivitiesLifecycleUIThreadEventsSource
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ActivitiesLifecycleEventsSource(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// The backing events are private, so subscribers reach the right one only through the
        /// interface they hold.
        /// </summary>
        private event Action<Activity> ActivityCreatedInMainThread;

        private event Action<Activity> ActivityCreatedInUIThread;

        event Action<Activity> IActivitiesLifecycleEventsSource.ActivityCreated
        {
            add => ActivityCreatedInMainThread += value;
            remove => ActivityCreatedInMainThread -= value;
        }

        event Action<Activity> IActivitiesLifecycleUIThreadEventsSource.ActivityCreated
        {
            add => ActivityCreatedInUIThread += value;
            remove => ActivityCreatedInUIThread -= value;
        }

        public event Action<Activity> ActivityStarted;

        public event Action<Activity> ActivityStopped;

        public event Action<Activity> ActivityDestroyed;

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            ActivityCreatedInUIThread.Raise(activity);
            // UI-thread subscribers run first and synchronously. The main-thread ones run later
            // through the dispatcher; the returned task is not awaited and has no cancellation.
            _mainThreadDispatcher.ExecuteAsync(() => ActivityCreatedInMainThread.Raise(activity), DispatcherPriority.Normal,
                PublicCancellationToken.None);
        }

        public void OnActivityStarted(Activity activity) => ActivityStarted.Raise(activity);

        /// <summary>
        /// Resume, pause and state saving are required by the callback interface but raise nothing.
        /// </summary>
        public void OnActivityResumed(Activity activity)
        {
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity) => ActivityStopped.Raise(activity);

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity) => ActivityDestroyed.Raise(activity);
    }
}
