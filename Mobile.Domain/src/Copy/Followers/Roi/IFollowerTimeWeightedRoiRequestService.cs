/*
 * Contract for loading a follower's ROI, either as a series of points for a period up to a given
 * time or as one all-time figure. It is also an IReadyStatusProvider.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerTimeWeightedRoiRequestService : IReadyStatusProvider
    {
        /// <summary>Null when canceled or when the request fails.</summary>
        Task<ITimeWeightedRoi[]> LoadRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to,
            IPublicCancellationToken publicCancellationToken);

        /// <summary>
        /// Gives the all-time ROI as one nullable value rather than as points.
        /// </summary>
        Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
    }
}
