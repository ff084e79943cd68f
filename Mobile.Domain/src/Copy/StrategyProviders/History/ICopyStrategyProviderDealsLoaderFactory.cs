/*
 * Declares a factory interface for strategy-provider deal loaders; it has no members.
 */
using System;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    public interface ICopyStrategyProviderDealsLoaderFactory
    {
    }
}
