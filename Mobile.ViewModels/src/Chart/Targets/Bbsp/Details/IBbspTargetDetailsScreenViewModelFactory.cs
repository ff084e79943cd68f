/*
 * Builds a Bbsp target details screen in one of two forms, Neutral or LongShort, from the same
 * symbol and target contexts. The caller picks the method, so choosing the form for a given target
 * is left to it.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details
{
   public interface IBbspTargetDetailsScreenViewModelFactory
   {
      IBbspNeutralTargetDetailsScreenViewModel CreateNeutral(
         ISymbolContext symbolContext,
         ITargetContext<IBbspTarget> targetContext);

      IBbspLongShortTargetDetailsScreenViewModel CreateLongShort(
         ISymbolContext symbolContext,
         ITargetContext<IBbspTarget> targetContext);
   }
}
