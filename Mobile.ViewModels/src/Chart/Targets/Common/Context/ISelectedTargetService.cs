/*
 * Target context whose target can be replaced by calling Select with a given target.
 */
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
   public interface ISelectedTargetService<TTarget> : ITargetContext<TTarget>
      where TTarget : ITarget
   {
      void Select(TTarget target);
   }
}
