/*
 * Fills the ClientId of an outgoing Elronex request from the build configuration's
 * RequestClientId, through one shared instance registered under its interface.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Configuration.Elronex;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(IElronexRequestWithClientIdInitializationService))]
    public sealed class ElronexRequestWithClientIdInitializationService : IElronexRequestWithClientIdInitializationService
    {
        private readonly IElronexBrokerInfo _elronexBrokerInfo;

        public ElronexRequestWithClientIdInitializationService(IBuildConfiguration buildConfiguration)
        {
            // The broker info object is taken once here, so later calls use that same object
            // instead of asking the build configuration again. Its RequestClientId is still read
            // on every Initialize call.
            _elronexBrokerInfo = buildConfiguration.ElronexBrokerInfo;
        }

        public void Initialize(IElronexRequestWithClientId request)
        {
            // A null or empty configured client id leaves the request's ClientId unchanged.
            if (string.IsNullOrEmpty(_elronexBrokerInfo.RequestClientId))
            {
                return;
            }

            request.ClientId = _elronexBrokerInfo.RequestClientId;
        }
    }
}
