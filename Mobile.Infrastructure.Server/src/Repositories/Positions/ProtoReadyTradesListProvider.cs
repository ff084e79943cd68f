/*
 * Implements an interface with no members and adds nothing of its own.
 */
namespace Mobile.Infrastructure.Server.Repositories.Positions
{
    public class ProtoReadyTradesListProvider : IProtoReadyTradesListProvider
    {
    }
}
