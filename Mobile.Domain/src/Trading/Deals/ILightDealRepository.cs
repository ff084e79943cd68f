/*
 * Repository of closing light deals. It exposes the items held, reports loading status through its
 * base interface, and raises Received with each deal as it arrives.
 */
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Tasks;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories;
using Mobile.Domain.Repositories.Collections;
using Mobile.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Trade.History;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Domain.Trading.Deals
{
    public interface ILightDealRepository : Mobile.Domain.Repositories.ILoadingStatusProvider
    {
        event Action<IClosingLightDeal> Received;
        IRepositoryItems<IClosingLightDeal> Items { get; }
    }
}
