/*
 * Drives the ROI card on the overview tab, which shows either a ROI chart or an equity chart; the
 * two select commands switch between them through Mode. Both charts follow one selected ROI period
 * held in a shared context. That context is seeded from the provider-filter settings storage and
 * is also handed to each period item view model in the list. When the context value changes, the
 * new period is pushed to both charts. A change to the stored filter settings writes the stored
 * period back into the context.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.Dependency, exportAs: typeof(IStrategyProviderRoiCardViewModel))]
    public class StrategyProviderRoiCardViewModel : ViewModel, IStrategyProviderRoiCardViewModel
    {
        private readonly IRoiPeriodViewModelFactory _roiPeriodViewModelFactory;
        /// <summary>
        /// Single holder of the selected period, shared by the period list items and read by the
        /// value-changed handler.
        /// </summary>
        private readonly IContext<StrategyRoiPeriod> _selectedPeriodContext;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;
        private RoiCardMode _mode;

        public StrategyProviderRoiCardViewModel(IStrategyProviderContext strategyProviderContext,
                                                IRoiPeriodsListProvider roiPeriodsListProvider,
                                                IRoiChartViewModelFactory roiChartViewModelFactory,
                                                IEquityChartViewModelFactory equityChartViewModelFactory,
                                                IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
                                                IRoiPeriodViewModelFactory roiPeriodViewModelFactory,
                                                IContextFactory contextFactory,
                                                IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _roiPeriodViewModelFactory = roiPeriodViewModelFactory;

            // The initial selection comes from the persisted filter settings, not from a default.
            _selectedPeriodContext = contextFactory.Create(_strategyProvidersFilterSettingsStorage.CurrentSettings.RoiPeriod);

            // Both charts get the stored period directly. The ValueChanged handler is not yet
            // subscribed, and this matches the context's starting value.
            RoiChartViewModel = roiChartViewModelFactory.CreateStrategyProviderRoiChartWithAxisViewModel(strategyProviderContext.StrategyProvider, GetStatisticPeriod());
            EquityChartWithAxesViewModel = equityChartViewModelFactory.CreateStrategyProviderEquityChartViewModel(strategyProviderContext.StrategyProvider, GetStatisticPeriod());
            // Built once from the provider's full period list. Each item receives the shared
            // context through CreateStrategyRoiPeriodViewModel.
            StatisticPeriodsList = new ObservableCollection<IRoiPeriodViewModel>(roiPeriodsListProvider.GetAll().Select(CreateStrategyRoiPeriodViewModel).ToArray());

            // Subscribed only after both charts exist, because the handler writes to them.
            _selectedPeriodContext.ValueChanged += OnSelectedPeriodContextValueChanged;
            _strategyProvidersFilterSettingsStorage.SettingsChanged += OnStrategyProvidersFilterSettingsStorageSettingsChanged;

            SelectRoiCommand = mobileRelayCommandFactory.Create(SelectRoi);
            SelectEquityCommand = mobileRelayCommandFactory.Create(SelectEquity);
        }

        public RoiCardMode Mode
        {
            get => _mode;
            // Private setter: only SelectRoi and SelectEquity change the mode.
            private set => SetProperty(ref _mode, value);
        }

        public IRoiChartWithAxesViewModel RoiChartViewModel { get; }

        public IEquityChartWithAxesViewModel EquityChartWithAxesViewModel { get; }

        public ObservableCollection<IRoiPeriodViewModel> StatisticPeriodsList { get; }

        public IMobileCommand SelectRoiCommand { get; }
        public IMobileCommand SelectEquityCommand { get; }

        private void SelectRoi()
        {
            Mode = RoiCardMode.Roi;
        }

        private void SelectEquity()
        {
            Mode = RoiCardMode.Equity;
        }

        /// <summary>
        /// Sets both charts from the same context value, so the ROI and equity views always show
        /// the same period.
        /// </summary>
        private void OnSelectedPeriodContextValueChanged()
        {
            RoiChartViewModel.StrategyRoiPeriod = _selectedPeriodContext.Value;
            EquityChartWithAxesViewModel.StrategyRoiPeriod = _selectedPeriodContext.Value;
        }

        private IRoiPeriodViewModel CreateStrategyRoiPeriodViewModel(StrategyRoiPeriod period)
        {
            return _roiPeriodViewModelFactory.Create(period, _selectedPeriodContext);
        }

        private StrategyRoiPeriod GetStatisticPeriod()
        {
            return _strategyProvidersFilterSettingsStorage.CurrentSettings.RoiPeriod;
        }

        /// <summary>
        /// Routes a storage change through the context, so the chart update happens in one place,
        /// OnSelectedPeriodContextValueChanged.
        /// </summary>
        private void OnStrategyProvidersFilterSettingsStorageSettingsChanged()
        {
            _selectedPeriodContext.Value = GetStatisticPeriod();
        }

        /// <summary>
        /// Unsubscribes from storage and context before disposing the charts, so no handler writes
        /// to a disposed chart.
        /// </summary>
        public void Dispose()
        {
            _strategyProvidersFilterSettingsStorage.SettingsChanged -= OnStrategyProvidersFilterSettingsStorageSettingsChanged;
            _selectedPeriodContext.ValueChanged -= OnSelectedPeriodContextValueChanged;

            RoiChartViewModel.Dispose();
            SelectRoiCommand.Dispose();
            SelectEquityCommand.Dispose();
            EquityChartWithAxesViewModel.Dispose();
        }
    }
}
