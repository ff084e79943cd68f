/*
 * Positive or negative sign handed to the profit and subtitle value source factories.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
   public enum ProfitSign
   {
      Positive,
      Negative
   }
}
