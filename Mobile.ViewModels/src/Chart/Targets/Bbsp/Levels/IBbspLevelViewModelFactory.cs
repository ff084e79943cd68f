/*
 * Creates single Bbsp level view models for a panel. Target and primary resist levels also receive
 * the target itself, and target levels a rising flag, while CreateLevel needs only a type, price
 * and title.
 */
using Mobile.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
   public interface IBbspLevelViewModelFactory
   {
      IBbspLevelViewModel CreateTargetLevel(IPanelContext panelContext, bool isRising, decimal price, IBbspTarget target);

      IBbspLevelViewModel CreatePrimaryResistLevel(IPanelContext panelContext, IBbspTarget target, decimal price,
         string title);

      IBbspLevelViewModel CreateLevel(IPanelContext panelContext, BbspLevelType levelType, decimal price, string title);
   }
}
