/*
 * Receives an OnTrade call; sheet content factories take it as a parameter.
 */
namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
   public interface ITargetTradeListener
   {
      void OnTrade();
   }
}
