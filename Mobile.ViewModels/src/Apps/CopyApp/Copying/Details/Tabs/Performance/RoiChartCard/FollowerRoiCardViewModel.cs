/*
 * Drives a follower's chart card, which switches between an ROI chart and an equity chart built
 * for the same follower. A list of period view models all share one selected-period context,
 * seeded from the ROI chart's initial period. When any of them changes that context, the handler
 * copies the new period into both charts, so they always show the same range. Two commands set
 * Mode to ROI or equity. Dispose removes the handler and disposes the charts and commands.
 */
using System.Linq;
using System.Collections.ObjectModel;
using Core.Binding;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Copy.Roi;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Context;
using Mobile.ViewModels.Apps.CopyApp.EquityChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.RoiChartCard;

[Export(typeof(IFollowerRoiCardViewModel), InstanceKind.ViewModel)]
public class FollowerRoiCardViewModel : ViewModel, IFollowerRoiCardViewModel
{
    private readonly IRoiPeriodViewModelFactory _roiPeriodViewModelFactory;
    /// <summary>
    /// The single source of truth for the chosen period. Every period view model receives this same
    /// instance, so a selection made through one is seen by all of them and by this card.
    /// </summary>
    private readonly IContext<StrategyRoiPeriod> _selectedPeriodContext;
    private RoiCardMode _mode;

    public FollowerRoiCardViewModel(
        IFollowerContext followerContext,
        IRoiChartViewModelFactory roiChartViewModelFactory,
        IEquityChartViewModelFactory equityChartViewModelFactory,
        IRoiPeriodsListProvider roiPeriodsListProvider,
        IRoiPeriodViewModelFactory roiPeriodViewModelFactory,
        IContextFactory contextFactory,
        IMobileRelayCommandFactory mobileRelayCommandFactory)
    {
        // Must be assigned before StatisticPeriodsList is built, because
        // CreateStrategyRoiPeriodViewModel uses it during the constructor's Select.
        _roiPeriodViewModelFactory = roiPeriodViewModelFactory;

        RoiChartViewModel = roiChartViewModelFactory.CreateFollowerRoiChartWithAxisViewModel(followerContext.Follower);
        EquityChartWithAxesViewModel = equityChartViewModelFactory.CreateFollowerEquityChartViewModel(followerContext.Follower);

        // The initial selection comes from the ROI chart, so the list starts with the chart's
        // current period already selected.
        var strategyRoiPeriod = RoiChartViewModel.StrategyRoiPeriod;

        _selectedPeriodContext = contextFactory.Create(strategyRoiPeriod);
        // ToArray runs the Select once, so each period from the provider gets exactly one view
        // model bound to the shared context.
        StatisticPeriodsList = new ObservableCollection<IRoiPeriodViewModel>(
            roiPeriodsListProvider.GetAll()
                .Select(CreateStrategyRoiPeriodViewModel)
                .ToArray());
        // From this point on, every change to the selected period is pushed into both charts.
        _selectedPeriodContext.ValueChanged += OnSelectedPeriodContextValueChanged;

        SelectRoiCommand = mobileRelayCommandFactory.Create(SelectRoi);
        SelectEquityCommand = mobileRelayCommandFactory.Create(SelectEquity);
    }

    public RoiCardMode Mode
    {
        get => _mode;
        set => SetProperty(ref _mode, value, nameof(Mode));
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

    private void OnSelectedPeriodContextValueChanged()
    {
        // Both charts receive the same value, so switching Mode never shows the equity chart on a
        // different period from the ROI chart.
        RoiChartViewModel.StrategyRoiPeriod = _selectedPeriodContext.Value;
        EquityChartWithAxesViewModel.StrategyRoiPeriod = _selectedPeriodContext.Value;
    }

    private IRoiPeriodViewModel CreateStrategyRoiPeriodViewModel(StrategyRoiPeriod roiPeriod) =>
        _roiPeriodViewModelFactory.Create(roiPeriod, _selectedPeriodContext);

    public void Dispose()
    {
        // The handler is detached first, so a selection change during teardown cannot write into
        // charts that are being disposed.
        _selectedPeriodContext.ValueChanged -= OnSelectedPeriodContextValueChanged;
        RoiChartViewModel.Dispose();
        SelectRoiCommand.Dispose();
        SelectEquityCommand.Dispose();
        EquityChartWithAxesViewModel.Dispose();
    }
}
