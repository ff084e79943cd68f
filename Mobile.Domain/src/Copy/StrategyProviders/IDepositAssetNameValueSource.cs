/*
 * Declares a value source of strings for a strategy provider's deposit asset name.
 */
using Mobile.Domain.ValueSources;
using System;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IDepositAssetNameValueSource : IValueSource<string>
    {
    }
}
