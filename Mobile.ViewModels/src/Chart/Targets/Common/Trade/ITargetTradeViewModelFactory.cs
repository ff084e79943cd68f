/*
 * Builds a trade view model from a symbol context, a trading data provider, a trade listener and a
 * tap mode, plus method and provider name strings.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
   public interface ITargetTradeViewModelFactory
   {
      ITargetTradeViewModel Create(
         ISymbolContext symbolContext,
         ITargetTradingDataProvider tradingDataProvider,
         ITargetTradeListener targetTradeListener,
         TapTradeMode tradeMode,
         string methodName,
         string providerName);
   }
}
