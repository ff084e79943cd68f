using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.PriceSnapshot;

namespace Mobile.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates a price snapshot response into the depth snapshot. The response message here
    /// carries no symbol and no depth entries, so the snapshot has no entries.
    /// </summary>
    public sealed class DepthSnapshotAsyncMultiTranslator : IAsyncSymbolDependentTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot>
    {
        public Task<Result<IDepthSnapshot>> TranslateAsync(ProtoTraderGetPriceSnapshotRes proto, IPublicCancellationToken cancellationToken)
        {
            Result<IDepthSnapshot> result = proto == null
                ? new Error<IDepthSnapshot>()
                : new Ok<IDepthSnapshot>(new DepthSnapshot(Array.Empty<DepthSnapshotEntry>()));
            return Task.FromResult(result);
        }

        private sealed class DepthSnapshot : IDepthSnapshot
        {
            public DepthSnapshot(IEnumerable<DepthSnapshotEntry> depthes)
            {
                Depthes = depthes;
            }

            public IEnumerable<DepthSnapshotEntry> Depthes { get; }
        }
    }
}
