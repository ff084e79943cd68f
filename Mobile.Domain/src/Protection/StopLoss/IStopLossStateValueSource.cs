/*
 * A per-dependency value source of StopLossState that adds no members of its own.
 */
using System;

namespace Mobile.Domain.Protection.StopLoss
{
    public interface IStopLossStateValueSource : Mobile.Domain.ValueSources.IValueSourcePerDependency<StopLossState>
    {
    }
}
