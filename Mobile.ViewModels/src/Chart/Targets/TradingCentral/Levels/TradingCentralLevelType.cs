/*
 * Two TradingCentral level types: stop loss and take profit.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
   public enum TradingCentralLevelType
   {
      StopLoss,
      TakeProfit
   }
}
