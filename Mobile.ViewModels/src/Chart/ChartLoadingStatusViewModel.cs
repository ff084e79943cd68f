/*
 * Reports whether chart history is still loading as the inverse of the data manager's
 * IsHistoryLoaded. It raises a change notification for IsLoading whenever the manager signals
 * IsHistoryLoadedChanged, and Dispose removes that subscription.
 */
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart
{
    [Export("Chart", typeof(IChartLoadingStatusViewModel), InstanceKind.InstancePerContainer)]
    public class ChartLoadingStatusViewModel : ViewModel, IChartLoadingStatusViewModel
    {
        [NotNull]
        private readonly IUIThreadReadOnlyDataManager _dataManager;

        public ChartLoadingStatusViewModel([NotNull] IUIThreadReadOnlyDataManager dataManager)
        {
            _dataManager = dataManager;
            _dataManager.IsHistoryLoadedChanged += OnHistoryLoadedChanged;
        }

        /// <summary>
        /// The value is read from the manager on every access rather than cached, so the
        /// notification only tells bindings to read it again.
        /// </summary>
        public bool IsLoading => !_dataManager.IsHistoryLoaded;

        private void OnHistoryLoadedChanged()
        {
            RaisePropertyChanged(nameof(IsLoading));
        }

        public void Dispose()
        {
            _dataManager.IsHistoryLoadedChanged -= OnHistoryLoadedChanged;
        }
    }
}
