/*
 * Builds a loading monitor for the given dispatcher and subscribes to its Changed event. Each
 * change reads the monitor's Loading at once and posts the assignment to the main thread at low
 * priority. Dispose unsubscribes before disposing the monitor, which this view model owns.
 */
using System.Threading;
using Core.Container;
using Core.Tools.Threading;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance.Loading
{
    /// <summary>
    /// Shows the loading of one dispatcher, updated on the main thread whenever the monitor
    /// measures it.
    /// </summary>
    public sealed class LoadingViewModel : ViewModel, ILoadingViewModel
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ILoadingMonitor _monitor;
        private int _loading;

        public LoadingViewModel(IThreadDispatcher dispatcher, IFactory<IThreadDispatcher, ILoadingMonitor> loadingMonitorFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _monitor = loadingMonitorFactory.Create(dispatcher);
            _monitor.Changed += OnMonitorChanged;
        }

        public int Loading
        {
            get => _loading;
            private set => SetProperty(ref _loading, value);
        }

        private void OnMonitorChanged()
        {
            // The value is read on the thread that raised the event, so the posted lambda carries
            // that moment's figure rather than whatever the monitor holds when the lambda runs.
            var loading = _monitor.Loading;
            _mainThreadDispatcher.ExecuteAsync(() => Loading = loading, DispatcherPriority.Low, CancellationToken.None);
        }

        public void Dispose()
        {
            _monitor.Changed -= OnMonitorChanged;
            _monitor.Dispose();
        }
    }
}
