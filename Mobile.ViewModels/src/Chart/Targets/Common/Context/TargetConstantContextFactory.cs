/*
 * Each call builds a new TargetConstantContext, which stays subscribed to the given target's
 * Updated event until the caller disposes it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
	[Export(InstanceKind.SingleForProcess, typeof(ITargetConstantContextFactory))]
	public class TargetConstantContextFactory : ITargetConstantContextFactory
	{
		public ITargetConstantContext<TTarget> Create<TTarget>(TTarget target) where TTarget : ITarget
		{
			return new TargetConstantContext<TTarget>(target);
		}
	}
}
