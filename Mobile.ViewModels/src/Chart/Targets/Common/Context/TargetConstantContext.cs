/*
 * Wraps a target that never changes and relays its Updated event as TargetUpdated; TargetChanged
 * is never raised. Dispose removes the constructor's subscription.
 */
using System;
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
	public class TargetConstantContext<TTarget> : ITargetConstantContext<TTarget> where TTarget : ITarget
	{
		public TargetConstantContext(TTarget target)
		{
			Target = target;
			Target.Updated += OnTargetUpdated;
		}

		public TTarget Target { get; }
		public event Action TargetChanged;
		public event Action TargetUpdated;

		private void OnTargetUpdated()
		{
			TargetUpdated?.Invoke();
		}

		public void Dispose()
		{
			Target.Updated -= OnTargetUpdated;
		}
	}
}
