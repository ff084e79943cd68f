/*
 * Base panel wrapper that pairs one level view model with its panel and with the chart's UI-thread
 * colour view model, which is read once from the panel's chart context at construction. Dispose is
 * empty and virtual, so subclasses can override it to release their own resources.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public class TradingCentralLevelWrapperViewModel : ViewModel, ITradingCentralLevelWrapperViewModel
    {
        public TradingCentralLevelWrapperViewModel(IPanelContext panelContext, ITradingCentralLevelViewModel tradingCentralLevelViewModel)
        {
            PanelContext = panelContext;
            TradingCentralLevelViewModel = tradingCentralLevelViewModel;
            ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IPanelContext PanelContext { get; }

        public ITradingCentralLevelViewModel TradingCentralLevelViewModel { get; }

        public virtual void Dispose()
        {
        }
    }
}
