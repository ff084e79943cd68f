/*
 * Contract for setting a follower's equity stop loss. It is also an IReadyStatusProvider, so
 * callers can check readiness before calling SetAsync.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Protobuf.Common;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public interface ISetEquityStopLossService : IReadyStatusProvider
    {
        /// <summary>
        /// The amount is nullable, so a call can carry no value; the outcome comes back as
        /// SetEquityThresholdResult.
        /// </summary>
        Task<SetEquityThresholdResult> SetAsync(decimal? equityValue, IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
