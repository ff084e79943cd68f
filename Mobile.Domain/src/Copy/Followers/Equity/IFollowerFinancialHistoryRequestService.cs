/*
 * Contract that loads a follower's financial history for a chosen period as an array of Equity
 * points, cancellable through the token, and that also carries the ready status of
 * IReadyStatusProvider. Inside this namespace the plain name Equity resolves to the namespace
 * Followers.Equity and not to the type, so the type is written as Domain.Copy.Equity.Equity.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Equity;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Copy.Followers.Equity
{
    public interface IFollowerFinancialHistoryRequestService : IReadyStatusProvider
    {
        /// <summary>The follower's equity and balance points over the period; null when there is no result.</summary>
        Task<Domain.Copy.Equity.Equity[]> LoadFinancialHistoryAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken);
    }
}
