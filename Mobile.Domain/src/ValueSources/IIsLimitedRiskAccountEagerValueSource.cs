using System;

namespace Mobile.Domain.ValueSources
{
    /// <summary>
    /// Whether the current trading account is a limited risk one; false while no account is ready.
    /// </summary>
    public interface IIsLimitedRiskAccountEagerValueSource : IEagerValueSource<bool>
    {
    }
}
