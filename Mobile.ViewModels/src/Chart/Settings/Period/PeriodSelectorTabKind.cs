/*
 * Lists the five tab kinds a period selector can show, Standard through HeikinAshi.
 */
namespace Mobile.ViewModels.Chart.Settings.Period
{
   public enum PeriodSelectorTabKind
   {
      Standard,
      Tick,
      Renko,
      Range,
      HeikinAshi
   }
}
