/*
 * Exposes an ROI series and its live and loading flags, read from a data source created for the
 * starting period. The source's Updated event refreshes the series and live fields, and its
 * IsReadyChanged event refreshes the loading field. The extremum view model gets the source's
 * period ROI and the current period once at construction; UpdateExtremumViewModel is also passed
 * as the callback of the Rois field. Dispose detaches both handlers before it disposes the source
 * and the extremum view model.
 */
using Core.Container;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using System.Collections.Generic;


namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    public class RoiChartViewModel : ViewModel, IRoiChartViewModel
    {
        private readonly ICalculatedField<bool> _isLiveField;
        private readonly ICalculatedField<bool> _isLoadingField;
        private readonly IRoiDataSource _roiDataSource;
        private readonly ICalculatedField<IReadOnlyList<Roi>> _roiField;

        private StrategyRoiPeriod _statisticPeriod;


        public RoiChartViewModel(IRoiDataSourceFactory roiDataSourceFactory, StrategyRoiPeriod strategyRoiPeriod, IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory)
        {
            _roiDataSource = roiDataSourceFactory.Create(strategyRoiPeriod);
            ExtremumViewModel = roiExtremumViewModelFactory.Create();

            _statisticPeriod = strategyRoiPeriod;

            _roiField = this.CreateCalculatedField(nameof(Rois), () => _roiDataSource.Rois, UpdateExtremumViewModel);
            // Comparing with true makes any value other than true count as not live.
            _isLiveField = this.CreateCalculatedField(nameof(IsLive), () => _roiDataSource.IsLive == true);
            _isLoadingField = this.CreateCalculatedField(nameof(IsLoading), () => !_roiDataSource.IsReady);

            _roiDataSource.Updated += OnRoiDataSourceUpdated;
            _roiDataSource.IsReadyChanged += RoiDataSourceIsReadyChanged;

            UpdateExtremumViewModel();
        }


        #region IRoiChartViewModel Members

        /// <summary>
        /// The setter stores the period and forwards it to the data source. It does not touch the
        /// extremum view model itself; that view model sees the new period only the next time
        /// UpdateExtremumViewModel runs.
        /// </summary>
        public StrategyRoiPeriod StrategyRoiPeriod
        {
            get { return _statisticPeriod; }
            set
            {
                _statisticPeriod = value;
                _roiDataSource.StrategyRoiPeriod = value;
            }
        }


        public bool IsLive => _isLiveField.Value;

        public bool IsLoading => _isLoadingField.Value;


        public IReadOnlyList<Roi> Rois => _roiField.Value;


        public IRoiExtremumViewModel ExtremumViewModel { get; }

        #endregion


        private void RoiDataSourceIsReadyChanged()
        {
            _isLoadingField.Refresh();
        }
        /// <summary>
        /// Virtual, so a subclass can add work on each source update. Both fields are refreshed
        /// here because the series and the live flag come from the same event.
        /// </summary>
        protected virtual void OnRoiDataSourceUpdated()
        {
            _roiField.Refresh();
            _isLiveField.Refresh();
        }


        private void UpdateExtremumViewModel()
        {
            ExtremumViewModel.Roi = _roiDataSource.PeriodRoi;
            ExtremumViewModel.Period = _statisticPeriod;
        }


        /// <summary>
        /// Handlers are removed before the source is disposed, so a late event cannot reach a view
        /// model that is being torn down.
        /// </summary>
        public virtual void Dispose()
        {
            _roiDataSource.Updated -= OnRoiDataSourceUpdated;
            _roiDataSource.IsReadyChanged -= RoiDataSourceIsReadyChanged;
            _roiDataSource.Dispose();

            ExtremumViewModel.Dispose();
        }
    }
}
