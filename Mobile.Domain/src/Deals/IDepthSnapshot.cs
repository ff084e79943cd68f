/*
 * A market depth snapshot, given as an enumerable of depth entries.
 */
using System.Collections.Generic;
using Mobile.Domain.PriceSnapshot;

namespace Mobile.Domain.Deals
{
    public interface IDepthSnapshot
    {
        IEnumerable<DepthSnapshotEntry> Depthes { get; }
    }
}
