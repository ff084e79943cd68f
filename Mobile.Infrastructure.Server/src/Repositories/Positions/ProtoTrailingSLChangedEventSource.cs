/*
 * Implements an interface with no members and holds no state or behavior.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    public class ProtoTrailingSLChangedEventSource : IProtoTrailingSLChangedEventSource
    {
    }
}
