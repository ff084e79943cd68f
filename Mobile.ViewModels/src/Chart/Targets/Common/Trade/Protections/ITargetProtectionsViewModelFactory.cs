/*
 * Builds protections from symbol and size contexts, a trading data provider passed as
 * targetContext, and a provider name.
 */
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.Protections
{
   public interface ITargetProtectionsViewModelFactory
   {
      ITargetProtectionsViewModel Create(ISymbolContext symbolContext,
         ISizeContext sizeContext,
         ITargetTradingDataProvider targetContext,
         string providerName);
   }
}
