/*
 * Fetches the deals of one position. It sends a position-details request with a timeout, then
 * hands the reply to the translator, mapping any failure to an Error without detail. Unlike the
 * deal services here, it exposes no readiness of its own.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Trading.Orders;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Asks the server for the deals of a position; a failed request or translation is an error.
    /// </summary>
    public class PositionDetailsService : IPositionDetailsService
    {
        /// <summary>
        /// Passed with each request as its time limit.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly IServerCommunicator _serverCommunicator;
        private readonly IPositionDetailsTranslator _positionDetailsTranslator;

        public PositionDetailsService(IServerCommunicator serverCommunicator, IPositionDetailsTranslator positionDetailsTranslator)
        {
            _serverCommunicator = serverCommunicator;
            _positionDetailsTranslator = positionDetailsTranslator;
        }

        public async Task<Result<IPositionDetails>> GetPositionDetailsAsync(long positionId, IPublicCancellationToken publicCancellationToken)
        {
            var result = await _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoPositionDetailsRes>(
                new ProtoPositionDetailsReq { PositionId = positionId }, Timeout, publicCancellationToken.SystemThreadingToken);
            // A successful reply with no body counts as a failure.
            if (!result.Succeed || result.Response == null)
                return new Error<IPositionDetails>();

            var details = await _positionDetailsTranslator.ToDomain(result.Response, publicCancellationToken);
            // The translator's Succeed flag decides between Ok with the translated details and a
            // bare Error.
            return details.Succeed ? new Ok<IPositionDetails>(details.Item) : new Error<IPositionDetails>();
        }
    }
}
