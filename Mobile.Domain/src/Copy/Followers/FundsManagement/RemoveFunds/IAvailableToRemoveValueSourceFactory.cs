/*
 * Builds an IAvailableToRemoveValueSource from a follower provider; the caller owns the result and
 * must dispose it, because that interface is IDisposable.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Conversions;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds
{
    public interface IAvailableToRemoveValueSourceFactory
    {
        IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider);
    }
}
