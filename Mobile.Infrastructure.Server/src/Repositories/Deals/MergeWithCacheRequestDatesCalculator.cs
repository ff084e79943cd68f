/*
 * Given a requested range and a cache of deals sorted by creation stamp, works out which
 * sub-ranges still have to be requested from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Server.Deals;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    [Export]
    [ExportType(typeof(IMergeWithCacheRequestDatesCalculator))]
    public sealed class MergeWithCacheRequestDatesCalculator : IMergeWithCacheRequestDatesCalculator
    {
        public IEnumerable<(DateTime from, DateTime to)> GetRangesForRequests(DateTime from, DateTime to, ProtoLightClosingDeal[] sortedCache)
        {
            var count = sortedCache.Length;

            // An empty cache or one holding a single deal does not narrow the range.
            if (count == 0 || count == 1)
            {
                return (from, to).AsArray();
            }

            var firstElementStamp = sortedCache.First().GetCreationStamp();
            var lastElementStamp = sortedCache.Last().GetCreationStamp();

            // Example: range 1 to 10 with cached stamps 3 to 7 gives two requests, 1 to 3 and 7 to
            // 10.
            if (firstElementStamp >= from && lastElementStamp < to)
            {
                return new[] { (from, firstElementStamp), (lastElementStamp, to) };
            }

            if (firstElementStamp <= from && lastElementStamp <= from)
            {
                return (from, to).AsArray();
            }

            // When the cache covers the start of the range, only the part after the last cached
            // stamp is requested.
            if (lastElementStamp >= from && firstElementStamp <= from)
            {
                return (lastElementStamp, to).AsArray();
            }

            // Remaining case, such as cached stamps 5 to 12 for range 1 to 10: only 1 to 5 is
            // requested.
            if (firstElementStamp <= lastElementStamp)
            {
                return (from, firstElementStamp).AsArray();
            }

            // Reached only when the first stamp is later than the last and no earlier case
            // matched.
            throw new InvalidOperationException();
        }
    }
}
