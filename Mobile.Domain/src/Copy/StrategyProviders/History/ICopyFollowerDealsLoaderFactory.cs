/*
 * Declares a factory that builds a deals loader for one follower, so each follower gets its own
 * ICopyDealsLoader from Create.
 */
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Time;
using System;

namespace Mobile.Domain.Copy.StrategyProviders.History
{
    public interface ICopyFollowerDealsLoaderFactory
    {
        ICopyDealsLoader Create(IFollower follower);
    }
}
