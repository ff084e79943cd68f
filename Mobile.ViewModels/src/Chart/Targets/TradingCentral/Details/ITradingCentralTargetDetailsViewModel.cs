/*
 * Navigatable details screen for a TradingCentral target, with texts for symbol and target price,
 * date, title, summary, details and disclaimer, plus an image and a trade view model.
 */
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
   public interface
      ITradingCentralTargetDetailsViewModel : INavigatableViewModel,
         IViewModel
   {
      string SymbolNameAndTargetPrice { get; }
      string UserDateTimeString { get; }
      string TargetTitle { get; }
      IImageViewModel ImageViewModel { get; }
      string Summary { get; }
      string Details { get; }
      ITargetTradeViewModel TradeViewModel { get; }
      string Disclaimer { get; }
   }
}
