/*
 * Sets the full-screen chart symbol from a plain name string.
 */
namespace Mobile.ViewModels.Chart.Symbol
{
   public interface IFullScreenChartSymbolSetter
   {
      void SetSymbolName(string name);
   }
}
