/*
 * Builds the TradingCentral details screen from a symbol context and a TradingCentral target
 * context.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Details
{
   public interface ITradingCentralTargetDetailsViewModelFactory
   {
      ITradingCentralTargetDetailsViewModel Create(
         ISymbolContext symbolContext,
         ITargetContext<ITradingCentralTarget> targetContext);
   }
}
