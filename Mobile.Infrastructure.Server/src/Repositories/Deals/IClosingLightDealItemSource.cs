/*
 * Loads closing light deals between two dates as a Result that can be cancelled through a public
 * cancellation token, and exposes a ready status through IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    public interface IClosingLightDealItemSource : IReadyStatusProvider
    {
        Task<Result<IReadOnlyCollection<IClosingLightDeal>>> LoadAsync(DateTime requiredFrom, DateTime requiredTo, IPublicCancellationToken publicCancellationToken);
    }
}
