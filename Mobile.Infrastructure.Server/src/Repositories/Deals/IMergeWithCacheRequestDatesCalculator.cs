/*
 * Given a requested date range and a cache the caller has already sorted, yields the from-to date
 * ranges to request.
 */
using System;
using System.Collections.Generic;
using Core.Protobuf.Server.Common;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    public interface IMergeWithCacheRequestDatesCalculator
    {
        IEnumerable<(DateTime from, DateTime to)> GetRangesForRequests(DateTime from, DateTime to, ProtoLightClosingDeal[] sortedCache);
    }
}
