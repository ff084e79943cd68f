/*
 * Builds an array of level view models for a TradingCentral target, given an
 * includeOnlyPivotAndTarget flag.
 */
using Mobile.Domain.Trading.Signals.Common;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
   public interface
      ITradingCentralLevelViewModelCollectionFactory
   {
      ITradingCentralLevelViewModel[] Create(
         ITradingCentralTarget tradingCentralTarget,
         bool includeOnlyPivotAndTarget);
   }
}
