/*
 * Creates one level view model from its level, target and pivot prices, a level type and a title.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
   public interface
      ITradingCentralLevelViewModelFactory
   {
      ITradingCentralLevelViewModel Create(
         decimal levelPrice,
         decimal targetPrice,
         decimal pivotPrice,
         TradingCentralLevelType tradingCentralLevelType,
         string title);
   }
}
