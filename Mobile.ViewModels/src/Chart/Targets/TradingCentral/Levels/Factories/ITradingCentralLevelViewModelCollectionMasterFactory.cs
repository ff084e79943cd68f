/*
 * Builds the read-only collection of level wrappers for a TradingCentral target on one panel,
 * given the same display-all-supports-and-resistances flag that the settings service holds.
 */
using System.Collections.Generic;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels.Factories
{
   public interface ITradingCentralLevelViewModelCollectionMasterFactory
   {
      IReadOnlyCollection<ITradingCentralLevelWrapperViewModel>
         Create(
            IPanelContext panelContext,
            ITradingCentralTarget tradingCentralTarget,
            bool displayAllSupportResistances);
   }
}
