/*
 * Exposes the client agent string through a get-only property.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.Protobuf
{
    public interface ICIdProtoClientAgentProvider
    {
        string AgentString { get; }
    }
}
