/*
 * Implements the server version interface with a class that adds no members.
 */
namespace Mobile.Domain.ServerVersion
{
    public class ServerVersionRepository : IServerVersionRepository
    {
    }
}
