/*
 * Tracks whether the app is inside a maintenance period and raises MaintenanceModeChanged whenever
 * that state changes. An error-response event starts at most one download of the period info, and
 * a non-null result becomes an active mode if its end lies in the future, otherwise the disabled
 * mode. An exit-required event resets the state to disabled and allows downloads again. Both
 * handlers assert they run on the main thread, and Dispose detaches them from the two event
 * sources.
 */
namespace Mobile.Infrastructure.Server.Connection.Maintenance
{
    using Core.Container.Attributes;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Threading.Asserts;
    using Mobile.Connection.Maintenance;
    using Mobile.Domain.MaintenanceMode;
    using Mobile.Domain.Time;
    using System;

    [Export(typeof(IMaintenanceModeInfoService), Kind = InstanceKind.Singleton)]
    public class MaintenanceModeInfoService : IMaintenanceModeInfoService, IDisposable
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly IMaintenanceErrorResponseEventSource _maintenanceErrorResponseEventSource;
        private readonly IMaintenanceModeExitEventSource _maintenanceModeExitEventSource;

        private readonly IMaintenancePeriodJsonDownloader _maintenancePeriodJsonDownloader;

        /// <summary>
        /// Set when a download starts and cleared only by an exit request, so every later error
        /// response is ignored until then, including after the download finished or returned null.
        /// </summary>
        private bool _isProcessingMaintenancePeriodInfo;

        private MaintenanceMode _maintenanceMode = MaintenanceMode.DisabledMaintenanceMode;

        public MaintenanceModeInfoService(
            IMaintenanceModeExitEventSource maintenanceModeExitEventSource,
            ILocalTimeService localTimeService,
            IMaintenancePeriodJsonDownloader maintenancePeriodJsonDownloader,
            IMaintenanceErrorResponseEventSource maintenanceErrorResponseEventSource)
        {
            _maintenanceModeExitEventSource = maintenanceModeExitEventSource;
            _localTimeService = localTimeService;
            _maintenancePeriodJsonDownloader = maintenancePeriodJsonDownloader;
            _maintenanceErrorResponseEventSource = maintenanceErrorResponseEventSource;

            _maintenanceModeExitEventSource.MaintenanceExitRequired += OnMaintenanceExitRequired;
            _maintenanceErrorResponseEventSource.MaintenanceErrorResponseReceived += OnErrorResponseReceived;
        }

        public event Action<MaintenanceMode> MaintenanceModeChanged;

        public MaintenanceMode MaintenanceMode
        {
            get => _maintenanceMode;
            // Raises the change event only when the new value differs by ==, so assigning an equal
            // mode again stays silent.
            private set
            {
                if (_maintenanceMode == value)
                {
                    return;
                }

                _maintenanceMode = value;
                MaintenanceModeChanged.Raise(_maintenanceMode);
            }
        }

        private void OnMaintenanceExitRequired()
        {
            ThreadAssert.IsMain();

            // Clearing the flag here lets the next error response start a fresh download.
            _isProcessingMaintenancePeriodInfo = false;
            MaintenanceMode = MaintenanceMode.DisabledMaintenanceMode;
        }

        private async void OnErrorResponseReceived()
        {
            ThreadAssert.IsMain();

            if (_isProcessingMaintenancePeriodInfo)
            {
                return;
            }

            // Set before the await so a second error response arriving during the download returns
            // early instead of starting another request.
            _isProcessingMaintenancePeriodInfo = true;

            var result = await _maintenancePeriodJsonDownloader.GetPeriodInfo(PublicCancellationToken.None);

            // A null result leaves the mode unchanged and the flag still set.
            if (result == null)
            {
                return;
            }

            TrySetValue(result.MaintenanceEnd);
        }

        private void TrySetValue(DateTime maintenanceEndDateTime)
        {
            var newValue = CreateMaintenanceMode(maintenanceEndDateTime);

            if (!ShouldKeepPreviousMaintenanceMode(newValue))
            {
                MaintenanceMode = newValue;
            }
        }

        /// <summary>
        /// Keeps the current active mode when the new one is also active and ends no later, e.g.
        /// current end 10:00 and new end 09:30 keeps 10:00; a later end, a missing end on either
        /// side, or a disabled value on either side lets the new value replace it.
        /// </summary>
        private bool ShouldKeepPreviousMaintenanceMode(MaintenanceMode newValue)
        {
            if (newValue.IsMaintenanceMode && MaintenanceMode.IsMaintenanceMode)
            {
                var newMaintenanceEnd = newValue.MaintenanceDateEnd;
                var currentMaintenanceEnd = MaintenanceMode.MaintenanceDateEnd;

                return newMaintenanceEnd.HasValue &&
                       currentMaintenanceEnd.HasValue &&
                       newMaintenanceEnd <= currentMaintenanceEnd;
            }

            return false;
        }

        /// <summary>
        /// An end exactly equal to LocalUtcNow already counts as over and yields the disabled mode;
        /// otherwise the end time is stored as given.
        /// </summary>
        private MaintenanceMode CreateMaintenanceMode(DateTime maintenanceEndDateTime) =>
            _localTimeService.LocalUtcNow >= maintenanceEndDateTime
                ? MaintenanceMode.DisabledMaintenanceMode
                : new MaintenanceMode(maintenanceEndDateTime, true);

        public void Dispose()
        {
            _maintenanceModeExitEventSource.MaintenanceExitRequired -= OnMaintenanceExitRequired;
            _maintenanceErrorResponseEventSource.MaintenanceErrorResponseReceived -= OnErrorResponseReceived;
        }
    }
}
