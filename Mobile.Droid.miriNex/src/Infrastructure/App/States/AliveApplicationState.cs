/*
 * Flips the application's alive state the first time any activity is created. The handler removes
 * itself on that first event, so later activities change nothing, and nothing here sets IsActive
 * back to false.
 */
using Android.App;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class AliveApplicationState : ApplicationStateBase, IAliveApplicationState
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AliveApplicationState));

        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;

        public AliveApplicationState(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }

        private void OnActivityCreated(Activity activity)
        {
            // Unsubscribing before setting the flag makes this a one-time transition, even if more
            // activities are created later.
            _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;

            _logger.Info("AliveApplicationState Activated");
            IsActive = true;
        }
    }
}
