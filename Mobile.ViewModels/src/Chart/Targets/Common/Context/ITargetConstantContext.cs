/*
 * A target context that can also be disposed, covariant in its target type.
 */
using System;
using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.Common.Context
{
    public interface ITargetConstantContext<out TTarget> : ITargetContext<TTarget>, IDisposable where TTarget : ITarget
    {
    }
}
