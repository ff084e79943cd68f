/*
 * Builds the chart's panel-collection view model and passes each new instance the injected
 * main-panel and indicator-panel factories. The export registers one shared factory under the
 * "Chart" key. Creation must happen on the UI thread.
 */
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.Single, "Chart", typeof(IPanelsCollectionViewModelFactory))]
    public class PanelsCollectionViewModelFactory : IPanelsCollectionViewModelFactory
    {
        private readonly IIndicatorPanelViewModelFactory _indicatorPanelViewModelFactory;
        private readonly IMainPanelViewModelFactory _mainPanelViewModelFactory;

        public PanelsCollectionViewModelFactory(
            IMainPanelViewModelFactory mainPanelViewModelFactory,
            IIndicatorPanelViewModelFactory indicatorPanelViewModelFactory)
        {
            _mainPanelViewModelFactory = mainPanelViewModelFactory;
            _indicatorPanelViewModelFactory = indicatorPanelViewModelFactory;
        }

        public IPanelsCollectionViewModel CreateForUiThread(
            IChartContext chartContext,
            IMainThreadIndicatorService mainThreadIndicatorService)
        {
            // Checks that the caller is on the UI thread before any PanelsCollectionViewModel is
            // built, so a wrong-thread call is caught here and not deep inside the panels.
            ThreadAssert.IsUI();

            return new PanelsCollectionViewModel(chartContext, mainThreadIndicatorService, _mainPanelViewModelFactory,
                _indicatorPanelViewModelFactory);
        }
    }
}
