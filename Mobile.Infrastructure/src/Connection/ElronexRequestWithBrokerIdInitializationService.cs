/*
 * Copies the broker id from the build configuration onto an outgoing Elronex request that has a
 * BrokerId field, through one shared instance registered under its interface.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Connection
{
    [Export(InstanceKind.SingleInstance, As = typeof(IElronexRequestWithBrokerIdInitializationService))]
    public sealed class ElronexRequestWithBrokerIdInitializationService : IElronexRequestWithBrokerIdInitializationService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        public ElronexRequestWithBrokerIdInitializationService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// ElronexBrokerInfo is read from the build configuration on every call instead of being
        /// cached, so each request gets whatever broker info the configuration returns at that
        /// moment.
        /// </summary>
        public void Initialize(IElronexRequestWithBrokerId request)
        {
            // When no BrokerId is configured, the request keeps whatever BrokerId it already has.
            if (_buildConfiguration.ElronexBrokerInfo.BrokerId.HasChars())
            {
                request.BrokerId = _buildConfiguration.ElronexBrokerInfo.BrokerId;
            }
        }
    }
}
