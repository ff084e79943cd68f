/*
 * Treats the app as active while it is in the foreground and for a grace period after it leaves.
 * The state starts active. When the foreground state deactivates, a main-thread timer set to the
 * build's background timeout starts. If the app returns first, the timer is stopped and the state
 * stays active. When the timer fires, the state copies the current foreground state. For example,
 * with a 30 s timeout, returning after 10 s keeps it active throughout, while staying away turns
 * it inactive at 30 s.
 */
using System;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Application;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class DroidActiveApplicationState : ApplicationStateBase, IActiveApplicationState, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidActiveApplicationState));

        private readonly IPowerConsumingMainThreadTimer _backgroundPeriodTimer;
        private readonly IForegroundApplicationState _foregroundApplicationState;

        public DroidActiveApplicationState(
            IForegroundApplicationState foregroundApplicationState,
            IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _foregroundApplicationState = foregroundApplicationState;

            // The timeout value is read from the build configuration once, when the object is
            // built.
            _backgroundPeriodTimer = timerFactory.Create(
                OnBackgroundPeriodTimeout,
                DroidBuildConfiguration.Instance.BackgroundActivityTimeout,
                false);

            _foregroundApplicationState.Activated += ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated += ForegroundStateOnDeactivated;

            // Set to active at construction, so the app counts as active before any foreground
            // event arrives.
            IsActive = true;
        }

        private void OnBackgroundPeriodTimeout()
        {
            _backgroundPeriodTimer.Stop();

            // Copying the foreground state, rather than always setting false, keeps the app active
            // if the timer fires after the app has already returned to the foreground.
            IsActive = _foregroundApplicationState.IsActive;

            if (!IsActive)
            {
                _logger.Info("DroidActiveApplicationState Deactivated");
            }
        }

        private void ForegroundStateOnActivated()
        {
            _logger.Info("DroidActiveApplicationState Activated");

            // Stopping the timer cancels any grace period still running, so a later timeout cannot
            // mark an app that returned as inactive.
            _backgroundPeriodTimer.Stop();
            IsActive = true;
        }

        private void ForegroundStateOnDeactivated()
        {
            _logger.Info($"DroidActiveApplicationState Deactivating. " +
                         $"Starting background period timer: {DroidBuildConfiguration.Instance.BackgroundActivityTimeout.TotalSeconds} sec.");

            _backgroundPeriodTimer.Start();
        }

        public void Dispose()
        {
            _logger.Info("DroidActiveApplicationState Disposed");

            // Dispose releases the timer and then detaches both foreground handlers.
            _backgroundPeriodTimer.Dispose();

            _foregroundApplicationState.Activated -= ForegroundStateOnActivated;
            _foregroundApplicationState.Deactivated -= ForegroundStateOnDeactivated;
        }
    }
}
