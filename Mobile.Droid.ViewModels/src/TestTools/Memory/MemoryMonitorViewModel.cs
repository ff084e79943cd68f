/*
 * A threading timer calls Refresh, which formats the managed memory figure on the timer's thread
 * and posts only the property assignment to the main thread at low priority. Visibility is seeded
 * from the settings service and then follows its IsEnabledChanged event. Dispose stops the timer
 * and unsubscribes, and both are needed to stop updates and release the subscription.
 */
using System.Threading;
using Core.Tools.Application.Instrumentation.Performance;
using Core.Tools.Threading;
using Core.Tools.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.ViewModels.TestTools.Memory
{
    /// <summary>
    /// Shows the managed memory in use, read once a second; IsVisible follows the memory monitor
    /// setting.
    /// </summary>
    public sealed class MemoryMonitorViewModel : ViewModel, IMemoryMonitorViewModel
    {
        public const int RefreshPeriodInMilliseconds = 1000;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IMemoryMonitorSettingsService _memoryMonitorSettingsService;
        private readonly IMemoryStatusService _memoryStatusService;
        private readonly IThreadingTimer _timer;
        private bool _isVisible;
        private string _managedMemory;

        public MemoryMonitorViewModel(
            IMemoryMonitorSettingsService memoryMonitorSettingsService,
            IMemoryStatusService memoryStatusService,
            IMainThreadDispatcher mainThreadDispatcher,
            ITimerFactory timerFactory)
        {
            _memoryMonitorSettingsService = memoryMonitorSettingsService;
            _memoryStatusService = memoryStatusService;
            _mainThreadDispatcher = mainThreadDispatcher;

            // The field is set directly, so no change notification is raised for the starting
            // value.
            _isVisible = _memoryMonitorSettingsService.IsEnabled;
            _memoryMonitorSettingsService.IsEnabledChanged += OnSettingsChanged;
            // A due time of 0 makes the first refresh run at once and then every second. The timer
            // is created last, so Refresh never runs before the fields it reads are set.
            _timer = timerFactory.CreateThreadingTimer(Refresh, 0, RefreshPeriodInMilliseconds);
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        public string ManagedMemory
        {
            get => _managedMemory;
            private set => SetProperty(ref _managedMemory, value);
        }

        private void OnSettingsChanged()
        {
            IsVisible = _memoryMonitorSettingsService.IsEnabled;
        }

        private void Refresh()
        {
            // The text is built on the timer's thread; only the assignment below runs on the main
            // thread, where bindings expect property changes.
            var managedMemory = string.Format(NotLocalizableStrings.TestToolsManaged_0_MB, _memoryStatusService.GetManagedUsedMemoryInMegabytes());

            // The posted task is not awaited and cannot be cancelled, so each tick queues one
            // low-priority update.
            _mainThreadDispatcher.ExecuteAsync(() => ManagedMemory = managedMemory, DispatcherPriority.Low, CancellationToken.None);
        }

        public void Dispose()
        {
            _timer.Dispose();
            _memoryMonitorSettingsService.IsEnabledChanged -= OnSettingsChanged;
        }
    }
}
