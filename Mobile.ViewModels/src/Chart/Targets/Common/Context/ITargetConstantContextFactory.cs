/*
 * Wraps one target of any target type in a constant target context.
 */
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
   public interface ITargetConstantContextFactory
   {
      ITargetConstantContext<TTarget> Create<TTarget>(TTarget target) where TTarget : ITarget;
   }
}
