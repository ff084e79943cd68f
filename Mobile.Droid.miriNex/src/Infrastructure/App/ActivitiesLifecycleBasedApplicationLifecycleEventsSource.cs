/*
 * Turns per-activity start and stop callbacks into application-wide foreground and background
 * events. The constructor subscribes two handlers to the activity source, and Dispose removes the
 * same pair. Each of the two implemented interfaces declares its own EnterForeground and
 * EnterBackground events. Explicit event accessors route these to four separate private events:
 * one pair serves subscribers of IApplicationLifecycleEventsSource and the other pair serves
 * subscribers of IApplicationLifecycleUIThreadEventsSource. As a result, the same lifecycle change
 * can be delivered to the two groups independently.
 */
using Android.App;
using Android.OS;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public partial class ActivitiesLifecycleBasedApplicationLifecycleEventsSource :
        IApplicationLifecycleEventsSource,
        IApplicationLifecycleUIThreadEventsSource
    {
        /// <summary>
        /// Activity event source that the handlers stay attached to from construction until
        /// Dispose.
        /// </summary>
        private readonly IActivitiesLifecycleUIThreadEventsSource _activitiesLifecycleUIThreadEventsSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private int _startedActivitiesCount;

        public ActivitiesLifecycleBasedApplicationLifecycleEventsSource(
            IActivitiesLifecycleUIThreadEventsSource activitiesLifecycleUIThreadEventsSource,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _activitiesLifecycleUIThreadEventsSource = activitiesLifecycleUIThreadEventsSource;
            _mainThreadDispatcher = mainThreadDispatcher;

            // Subscribing here starts delivery as soon as the object is built. Until Dispose runs,
            // the source holds references to this object through these handlers.
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted += OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped += OnActivityStopped;
        }

        public void Dispose()
        {
            _activitiesLifecycleUIThreadEventsSource.ActivityStarted -= OnActivityStarted;
            _activitiesLifecycleUIThreadEventsSource.ActivityStopped -= OnActivityStopped;
        }

        /// <summary>
        /// Explicit implementation is needed because both interfaces declare events with identical
        /// names and signatures. A handler added through IApplicationLifecycleEventsSource lands on
        /// the MainThread backing events. The UI-thread interface's accessors further down use the
        /// UIThread ones instead.
        /// </summary>
        event System.Action IApplicationLifecycleEventsSource.EnterForeground
        {
            add => EnterForegroundInMainThread += value;
            remove => EnterForegroundInMainThread -= value;
        }

        event System.Action IApplicationLifecycleEventsSource.EnterBackground
        {
            add => EnterBackgroundInMainThread += value;
            remove => EnterBackgroundInMainThread -= value;
        }

        event System.Action IApplicationLifecycleUIThreadEventsSource.EnterBackground
        {
            add => EnterBackgroundInUIThread += value;
            remove => EnterBackgroundInUIThread -= value;
        }

        event System.Action IApplicationLifecycleUIThreadEventsSource.EnterForeground
        {
            add => EnterForegroundInUIThread += value;
            remove => EnterForegroundInUIThread -= value;
        }

        /// <summary>
        /// Nullable backing events: each stays null while it has no subscribers, so any code
        /// raising them has to check for null first.
        /// </summary>
        private event System.Action? EnterForegroundInMainThread;
        private event System.Action? EnterBackgroundInMainThread;

        private event System.Action? EnterForegroundInUIThread;
        private event System.Action? EnterBackgroundInUIThread;
    }
}
