/*
 * Reports how the app was started as an analytics event in the "Startup" category. The constructor
 * fires an async check that waits for root bootstrap initialization to finish and then reads the
 * alive state. If the state is active it sends "Cold start". Otherwise it sends "Silent start" and
 * waits for the first activation, then sends "Hot start".
 */
using System;
using Core.Container;
using Mobile.Droid.miriNex;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup
{
    public class StartupTypeReporter
    {
        private readonly IAliveApplicationState _aliveApplicationState;
        /// <summary>
        /// Lazy, so the analytics service is only resolved when the first event is tracked, which
        /// happens after bootstrap initialization has completed.
        /// </summary>
        private readonly Lazy<IScreenAnalyticService> _analyticServiceLazy;
        private readonly IRootBootstrapper _rootBootstrapper;

        public StartupTypeReporter(
            IRootBootstrapper rootBootstrapper,
            IAliveApplicationState aliveApplicationState,
            Lazy<IScreenAnalyticService> analyticServiceLazy)
        {
            _rootBootstrapper = rootBootstrapper;
            _aliveApplicationState = aliveApplicationState;
            _analyticServiceLazy = analyticServiceLazy;

            // Fire-and-forget: the constructor returns before the report is made, and exceptions
            // from the async void method do not reach the caller.
            ReportStartupTypeAsync();
        }

        private void TrackAnalytic(string eventName)
        {
            _analyticServiceLazy.Value.TrackEvent(eventName, "Startup");
        }

        private async void ReportStartupTypeAsync()
        {
            await _rootBootstrapper.Initialization;

            if (_aliveApplicationState.IsActive)
            {
                TrackAnalytic("Cold start");
            }
            else
            {
                TrackAnalytic("Silent start");
                _aliveApplicationState.Activated += AliveApplicationStateOnActivated;
            }
        }

        private void AliveApplicationStateOnActivated()
        {
            // The handler detaches itself first, so one silent start produces at most one "Hot
            // start".
            _aliveApplicationState.Activated -= AliveApplicationStateOnActivated;
            TrackAnalytic("Hot start");
        }
    }
}
