/*
 * Builds the agent string for the CId protobuf client once, at construction, by appending the name
 * from IPlatformNameProvider; the single exported instance returns that same string afterwards.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Mobile.Infrastructure.Server.Services;

namespace Mobile.Infrastructure.CId
{
    [Export(InstanceKind.SingleInstance, typeof(ICIdProtoClientAgentProvider))]
    public class CIdProtoClientAgentProvider : ICIdProtoClientAgentProvider
    {
        public CIdProtoClientAgentProvider(IPlatformNameProvider platformNameProvider)
        {
            AgentString = $"miriNex Xamarin {platformNameProvider.Name}";
        }

        public string AgentString { get; }
    }
}
