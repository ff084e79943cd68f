/*
 * Creates a level view model. The pivot and target flags come from exact decimal equality with
 * those prices, checked before the level price is converted to double.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
    [Export(typeof(ITradingCentralLevelViewModelFactory))]
    public class TradingCentralLevelViewModelFactory : ITradingCentralLevelViewModelFactory
    {
        public ITradingCentralLevelViewModel Create(decimal levelPrice, decimal targetPrice, decimal pivotPrice, TradingCentralLevelType tradingCentralLevelType, string title)
        {
            return new TradingCentralLevelViewModel(tradingCentralLevelType, (double)levelPrice, pivotPrice == levelPrice, levelPrice == targetPrice, title);
        }
    }
}
