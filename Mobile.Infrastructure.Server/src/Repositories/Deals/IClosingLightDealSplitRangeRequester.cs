/*
 * Requests raw ProtoLightClosingDeal messages for a date range and returns them wrapped in a
 * Result, cancellable through a public cancellation token; it is also a ready-status provider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    public interface IClosingLightDealSplitRangeRequester : IReadyStatusProvider
    {
        Task<Result<IReadOnlyCollection<ProtoLightClosingDeal>>> RequestItemsAsync(DateTime from, DateTime to, IPublicCancellationToken publicCancellationToken);
    }
}
