/*
 * Loads one legal entity from the server by its id. It builds a protobuf request, sends it through
 * the server communicator as a promise, and converts the outcome into either a success carrying
 * the translated entity or a bare failure. Readiness tracking comes from ReadyStatusWrapper, which
 * is given the same communicator.
 */
using Mobile.Domain.Account.LegalEntities;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.Account.LegalEntities
{
    [Export(InstanceKind.SingleInstance, typeof(ILegalEntitiesRepository))]
    public class LegalEntitiesRepository : ReadyStatusWrapper, ILegalEntitiesRepository
    {
        private readonly ILegalEntityTranslator _legalEntityTranslator;
        private readonly IServerCommunicator _serverCommunicator;

        public LegalEntitiesRepository(IServerCommunicator serverCommunicator, ILegalEntityTranslator legalEntityTranslator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _legalEntityTranslator = legalEntityTranslator;
        }

        public IPromise<LoadLegalEntityByIdResult> LoadByIdAsync(long legalEntityId, IPublicCancellationToken publicCancellationToken)
        {
            var request = new ProtoGetLegalEntityByIdReq
            {
                LegalEntityId = legalEntityId
            };
            // Only the system cancellation token inside the public token is passed on.
            var promise = _serverCommunicator.SendRequestAsPromise(request, publicCancellationToken.SystemThreadingToken);
            // The success branch casts the response to the expected protobuf type. The failure
            // branch keeps no error details.
            return promise.ConvertResult(
                response => LoadLegalEntityByIdResult.CreateSuccess(_legalEntityTranslator.Translate(response.Response.CastTo<ProtoGetLegalEntityByIdRes>().LegalEntity)), response => LoadLegalEntityByIdResult.CreateFailure());
        }
    }
}
