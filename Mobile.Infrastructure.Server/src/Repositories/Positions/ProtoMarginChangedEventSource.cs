/*
 * Implements an interface with no members and adds no state or behavior.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    public class ProtoMarginChangedEventSource : IProtoMarginChangedEventSource
    {
    }
}
