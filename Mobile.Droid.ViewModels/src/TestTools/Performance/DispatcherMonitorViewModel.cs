/*
 * Pairs a title with a queue-size view model and a loading view model, both built by their
 * factories for the same dispatcher. This view model owns both children and disposes them
 * together.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Droid.ViewModels.TestTools.Performance.Loading;
using Mobile.Droid.ViewModels.TestTools.Performance.QueueSize;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.ViewModels.TestTools.Performance
{
    public sealed class DispatcherMonitorViewModel : ViewModel, IDispatcherMonitorViewModel
    {
        public DispatcherMonitorViewModel(
            string title,
            IThreadDispatcher dispatcher,
            IFactory<IThreadDispatcher, IQueueSizeViewModel> queueSizeViewModelFactory,
            IFactory<IThreadDispatcher, ILoadingViewModel> loadingViewModelFactory)
        {
            Title = title;
            // Each factory takes the dispatcher as its argument, so both children watch the
            // dispatcher passed in here.
            QueueSizeViewModel = queueSizeViewModelFactory.Create(dispatcher);
            LoadingViewModel = loadingViewModelFactory.Create(dispatcher);
        }

        public IQueueSizeViewModel QueueSizeViewModel { get; }

        public string Title { get; }

        public ILoadingViewModel LoadingViewModel { get; }

        public void Dispose()
        {
            QueueSizeViewModel.Dispose();
            LoadingViewModel.Dispose();
        }
    }
}
