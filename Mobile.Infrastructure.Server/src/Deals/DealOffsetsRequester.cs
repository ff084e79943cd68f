/*
 * Fetches a deal's offset relations in one request and translates each entry. It returns Error
 * when the request fails and Ok with both lists otherwise.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Deals;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Asks the server which deals a deal offsets and which offset it; ready with the server
    /// connection.
    /// </summary>
    public sealed class DealOffsetsRequester : ReadyStatusWrapper, IDealOffsetsRequester
    {
        /// <summary>
        /// Passed with each request as its time limit.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly IServerCommunicator _serverCommunicator;
        private readonly IOffsetTranslator _offsetTranslator;

        public DealOffsetsRequester(IServerCommunicator serverCommunicator, IOffsetTranslator offsetTranslator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _offsetTranslator = offsetTranslator;
        }

        public async Task<Result<IDealOffsets>> RequestDealOffsetList(long dealId, IPublicCancellationToken publicCancellationToken)
        {
            var result = await _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoDealOffsetListRes>(
                new ProtoDealOffsetListReq { DealId = dealId }, Timeout, publicCancellationToken.SystemThreadingToken);
            // The Error carries no detail of why the request failed.
            if (!result.Succeed || result.Response == null)
                return new Error<IDealOffsets>();

            // OffsetBy comes first and Offsetting second in the DealOffsets constructor. ToArray
            // runs each translation now rather than when the lists are read, and empty lists give
            // empty arrays.
            return new Ok<IDealOffsets>(new DealOffsets(
                result.Response.OffsetBy.Select(_offsetTranslator.Translate).ToArray(),
                result.Response.Offsetting.Select(_offsetTranslator.Translate).ToArray()));
        }
    }
}
