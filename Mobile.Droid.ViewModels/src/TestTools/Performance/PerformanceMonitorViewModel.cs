/*
 * Top level of the performance test tool. It builds one dispatcher monitor for the main thread and
 * one for the UI thread through the same factory, titled by the constants, plus a UI thread
 * sampling view model. IsVisible starts from the settings service and follows its Changed event.
 * On disposal it unsubscribes first and then disposes all three children, which it owns.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Droid.ViewModels.TestTools.Performance.Sampling;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TestTools.PerformanceMonitor;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Monitors of the main and UI dispatchers and the UI thread sampling; IsVisible follows the
    /// performance monitor setting.
    /// </summary>
    public sealed class PerformanceMonitorViewModel : ViewModel, IPerformanceMonitorViewModel
    {
        public const string MainThreadTitle = "Main Thread";
        public const string UIThreadTitle = "UI Thread";

        private readonly IPerformanceMonitorSettingsService _performanceMonitorSettingsService;
        private bool _isVisible;

        public PerformanceMonitorViewModel(
            IPerformanceMonitorSettingsService performanceMonitorSettingsService,
            IMainThreadDispatcher mainThreadDispatcher,
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<string, IThreadDispatcher, IDispatcherMonitorViewModel> dispatcherMonitorViewModelFactory,
            IFactory<ISamplingViewModel> samplingViewModelFactory)
        {
            _performanceMonitorSettingsService = performanceMonitorSettingsService;

            // The factory takes the title first and the dispatcher second; these become the
            // child's Title and the dispatcher it watches.
            MainThreadMonitorViewModel = dispatcherMonitorViewModelFactory.Create(MainThreadTitle, mainThreadDispatcher);
            UIThreadMonitorViewModel = dispatcherMonitorViewModelFactory.Create(UIThreadTitle, uiThreadDispatcher);
            SamplingViewModel = samplingViewModelFactory.Create();

            // The field is set directly, so the starting value raises no notification; the
            // subscription on the next line keeps it in step from then on.
            _isVisible = _performanceMonitorSettingsService.IsEnabled;
            _performanceMonitorSettingsService.Changed += OnSettingsChanged;
        }

        public IDispatcherMonitorViewModel MainThreadMonitorViewModel { get; }

        public IDispatcherMonitorViewModel UIThreadMonitorViewModel { get; }

        public ISamplingViewModel SamplingViewModel { get; }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        private void OnSettingsChanged()
        {
            IsVisible = _performanceMonitorSettingsService.IsEnabled;
        }

        public void Dispose()
        {
            // Unsubscribing comes first so that no setting change reaches this object while its
            // children are being torn down.
            _performanceMonitorSettingsService.Changed -= OnSettingsChanged;
            MainThreadMonitorViewModel.Dispose();
            UIThreadMonitorViewModel.Dispose();
            SamplingViewModel.Dispose();
        }
    }
}
