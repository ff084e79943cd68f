/*
 * Serves depth snapshots by id, answering from an in-memory dictionary when it can and otherwise
 * requesting and translating the snapshot from the server. It is exported as a singleton, so one
 * cache is shared by every caller for the app's lifetime.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Deals;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Loads a deal's depth snapshot from the server and keeps it, since a snapshot never changes.
    /// Ready while the server connection is.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IDepthSnapshotServiceWithCashing))]
    public sealed class DepthSnapshotServiceWithCashing : ReadyStatusWrapper, IDepthSnapshotServiceWithCashing
    {
        /// <summary>
        /// Holds only successfully translated snapshots; entries are never removed.
        /// </summary>
        private readonly Dictionary<long, IDepthSnapshot> _cache = new Dictionary<long, IDepthSnapshot>();
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IAsyncSymbolDependentTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot> _translator;

        public DepthSnapshotServiceWithCashing(IServerCommunicator serverCommunicator,
            IAsyncSymbolDependentTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot> translator)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _translator = translator;
        }

        public async Task<GetEntityResult<IDepthSnapshot>> GetEntity(long depthSnapshotId, IPublicCancellationToken cancellationToken)
        {
            // A cached snapshot is returned without a request, even while the connection is not
            // ready.
            if (_cache.TryGetValue(depthSnapshotId, out var cached))
            {
                return new GetEntityResult<IDepthSnapshot>(true, cached);
            }

            var response = await _serverCommunicator.SendRequestAsTask<ProtoTraderGetPriceSnapshotRes>(
                new ProtoTraderGetPriceSnapshotReq { PriceSnapshotId = depthSnapshotId }, cancellationToken);

            // Failures and cancellations are not cached, so a later call for the same id tries the
            // server again.
            if (cancellationToken.IsCanceled || response?.Succeed != true)
            {
                return new GetEntityResult<IDepthSnapshot>(false, null);
            }

            // A snapshot whose translation fails is likewise returned as not found and is not
            // kept.
            if (!(await _translator.TranslateAsync(response.Response, cancellationToken) is Ok<IDepthSnapshot> translated))
            {
                return new GetEntityResult<IDepthSnapshot>(false, null);
            }

            // The indexer overwrites, so when two calls miss the cache for the same id, both fetch
            // and the later one's value stays.
            _cache[depthSnapshotId] = translated.Value;
            return new GetEntityResult<IDepthSnapshot>(true, translated.Value);
        }
    }
}
