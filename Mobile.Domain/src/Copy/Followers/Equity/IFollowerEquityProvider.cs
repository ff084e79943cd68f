/*
 * Contract for follower equity. Callers register a callback that receives decimal equity updates
 * for a follower and unregister the same delegate later; they can also fetch the equity once,
 * asynchronously, as a nullable decimal.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Connection;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerEquityProvider
    {
        void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
        void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
        Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
