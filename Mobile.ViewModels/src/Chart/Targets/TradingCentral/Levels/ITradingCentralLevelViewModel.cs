/*
 * One bindable TradingCentral level with its type, a double price, pivot and target flags, title
 * and color; only its target price offset is settable.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
   public interface ITradingCentralLevelViewModel : INotifyPropertyChanged
   {
      TradingCentralLevelType TradingCentralLevelType { get; }
      double Price { get; }
      bool IsPivot { get; }
      bool IsTarget { get; }
      string Title { get; }
      TradingCentralLevelColor LevelColor { get; }
      double TargetPriceOffset { get; set; }
   }
}
