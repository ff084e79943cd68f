/*
 * Adds no behaviour to the base wrapper; its own type is what lets pivot levels be told apart from
 * other levels.
 */
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public class TradingCentralPivotLevelWrapperViewModel : TradingCentralLevelWrapperViewModel
    {
        public TradingCentralPivotLevelWrapperViewModel(IPanelContext panelContext, ITradingCentralLevelViewModel tradingCentralLevelViewModel) : base(panelContext, tradingCentralLevelViewModel)
        {
        }
    }
}
