/*
 * Drives the maintenance page. Refresh reads the maintenance end from the info service, splits the
 * time left into hours, minutes and seconds, and formats the end as a local short time. The
 * constructor runs Refresh once so the page has values before the first tick. It then starts a
 * threading timer whose callback queues Refresh onto the main thread at low priority. Dispose
 * stops the timer before the base class is disposed.
 */
using System;
using System.Globalization;
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.Domain.MaintenanceMode;
using Mobile.Domain.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.MaintenanceMode
{
    /// <summary>
    /// Counts down, once a second, the time left until the maintenance ends. Back presses are
    /// swallowed: the page closes only when the maintenance is over.
    /// </summary>
    [Export(InstanceKind.PerResolveContext, typeof(IMaintenanceModeViewModel), typeof(MaintenanceModeViewModel))]
    public class MaintenanceModeViewModel : PageViewModel<EmptyViewModelParameter>, IMaintenanceModeViewModel
    {
        /// <summary>
        /// Passed as both timing arguments of the timer.
        /// </summary>
        public const int RefreshPeriodInMilliseconds = 1000;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;
        private readonly ILocalTimeService _localTimeService;
        private readonly IThreadingTimer _timer;
        private int _hour;
        private int _minute;
        private int _second;
        private string _maintenanceMessage;

        public MaintenanceModeViewModel(
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IValidationAdapterFactory validationAdapterFactory,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            ILocalTimeService localTimeService,
            ITimerFactory timerFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _localTimeService = localTimeService;

            // Runs before the timer is created, so the first values cannot race with a tick.
            Refresh();
            _timer = timerFactory.CreateThreadingTimer(OnTimer, RefreshPeriodInMilliseconds, RefreshPeriodInMilliseconds);
        }

        public override string AnalyticScreenId => AnalyticScreen.MaintenanceMode;

        public int Hour
        {
            get => _hour;
            private set => SetProperty(ref _hour, value);
        }

        public int Minute
        {
            get => _minute;
            private set => SetProperty(ref _minute, value);
        }

        public int Second
        {
            get => _second;
            private set => SetProperty(ref _second, value);
        }

        /// <summary>When the maintenance ends, in local time; empty while the end is unknown.</summary>
        public string MaintenanceMessage
        {
            get => _maintenanceMessage;
            private set => SetProperty(ref _maintenanceMessage, value);
        }

        public void HandleBackPressed()
        {
        }

        private void OnTimer()
        {
            // The threading timer's callback does not run on the main thread, and Refresh sets
            // bound properties, so the work is queued to the main dispatcher. No token is passed,
            // so a queued refresh is not cancelled by one.
            _mainThreadDispatcher.ExecuteAsync(Refresh, DispatcherPriority.Low, CancellationToken.None);
        }

        private void Refresh()
        {
            var end = _maintenanceModeInfoService.MaintenanceMode.MaintenanceDateEnd;
            // With no known end the countdown shows zero, and an end already past is clamped to
            // zero so the page never counts below it.
            var left = end.HasValue ? end.Value - _localTimeService.LocalUtcNow : TimeSpan.Zero;
            if (left < TimeSpan.Zero)
            {
                left = TimeSpan.Zero;
            }

            // Hours come from TotalHours, so spans over a day keep counting up, while Minutes and
            // Seconds stay between 0 and 59. Example: 1 day 2 h 5 min 3 s left gives Hour 26,
            // Minute 5, Second 3.
            Hour = (int)left.TotalHours;
            Minute = left.Minutes;
            Second = left.Seconds;
            // The end is converted to local time, then formatted with the current culture's short
            // time pattern "t".
            MaintenanceMessage = end.HasValue
                ? end.Value.ToLocalTime().ToString("t", CultureInfo.CurrentCulture)
                : string.Empty;
        }

        public override void Dispose()
        {
            // Stopping the timer first keeps new ticks from queueing refreshes while the base
            // tears down.
            _timer.Dispose();
            base.Dispose();
        }
    }
}
