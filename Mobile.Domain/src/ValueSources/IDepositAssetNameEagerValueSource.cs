/*
 * Marker interface for an eager value source that produces a string.
 */
using System;

namespace Mobile.Domain.ValueSources
{
    public interface IDepositAssetNameEagerValueSource : IEagerValueSource<string>
    {
    }
}
