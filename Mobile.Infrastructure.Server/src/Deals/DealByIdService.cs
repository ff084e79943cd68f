/*
 * Fetches one deal by id. It sends a get-deal request with a timeout, then translates the returned
 * deal asynchronously, turning every failure into an unsuccessful result with no entity.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Deals;
using Mobile.Domain.Promises;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Deals
{
    /// <summary>
    /// Asks the server for one deal by its id; ready with the server connection. An unknown deal or a failed
    /// request gives no entity.
    /// </summary>
    public class DealByIdService : ReadyStatusWrapper, IDealByIdService
    {
        /// <summary>
        /// Passed with each request as its time limit.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly IServerCommunicator _serverCommunicator;
        private readonly IProtoDealToDealTranslator _dealTranslator;

        public DealByIdService(IServerCommunicator serverCommunicator, IProtoDealToDealTranslator dealTranslator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _dealTranslator = dealTranslator;
        }

        public async Task<GetEntityResult<IDeal>> GetEntity(long dealId, IPublicCancellationToken cancellationToken)
        {
            // The public token is unwrapped to its System.Threading token for the communicator.
            var result = await _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoTraderGetDealRes>(
                new ProtoTraderGetDealReq { DealId = dealId }, Timeout, cancellationToken.SystemThreadingToken);
            // A successful reply that holds no deal is treated like a failed request.
            if (!result.Succeed || result.Response?.Deal == null)
                return new GetEntityResult<IDeal>(false, null);

            var deal = await _dealTranslator.TranslateAsync(result.Response.Deal, cancellationToken);
            // Only an Ok from the translator counts; any other result yields (false, null).
            return deal is Ok<IDeal> ok ? new GetEntityResult<IDeal>(true, ok.Value) : new GetEntityResult<IDeal>(false, null);
        }
    }
}
