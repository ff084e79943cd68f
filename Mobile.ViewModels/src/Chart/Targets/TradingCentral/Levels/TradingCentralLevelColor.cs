/*
 * Three level colors: positive accent, negative accent and pivot.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
   public enum TradingCentralLevelColor
   {
      PositiveAccent,
      NegativeAccent,
      Pivot
   }
}
