/*
 * Counts the started activities to tell when the whole app enters the foreground or the
 * background. The counter and the events live in the class's other part.
 */
using Android.App;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public partial class ActivitiesLifecycleBasedApplicationLifecycleEventsSource
    {
        /// <summary>The first started activity brings the app to the foreground.</summary>
        private void OnActivityStarted(Activity activity)
        {
            _startedActivitiesCount++;
            // Trace: A starts (1, foreground); B starts (2, nothing); A stops (1); B stops (0,
            // background). Android starts the next activity before stopping the old one, so
            // switching screens never reaches zero.
            if (_startedActivitiesCount != 1)
            {
                return;
            }

            EnterForegroundInUIThread.Raise();
            _mainThreadDispatcher.ExecuteAsync(() => EnterForegroundInMainThread.Raise(), DispatcherPriority.Normal, PublicCancellationToken.None);
        }

        /// <summary>The last stopped activity sends the app to the background.</summary>
        private void OnActivityStopped(Activity activity)
        {
            _startedActivitiesCount--;
            if (_startedActivitiesCount != 0)
            {
                return;
            }

            EnterBackgroundInUIThread.Raise();
            _mainThreadDispatcher.ExecuteAsync(() => EnterBackgroundInMainThread.Raise(), DispatcherPriority.Normal, PublicCancellationToken.None);
        }
    }
}
