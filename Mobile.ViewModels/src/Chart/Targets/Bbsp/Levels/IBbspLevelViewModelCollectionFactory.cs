/*
 * Builds the read-only set of level view models for one Bbsp target on a panel, given a
 * showAllLevels flag.
 */
using System.Collections.Generic;
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
   public interface IBbspLevelViewModelCollectionFactory
   {
      IReadOnlyCollection<IBbspLevelViewModel> Create(IBbspTarget targetData, bool showAllLevels, IPanelContext panelContext);
   }
}
