/*
 * Implements an interface with no members and holds no state.
 */
namespace Mobile.Infrastructure.Server.ServerVersion
{
    public class ServerVersionService : IServerVersionService
    {
    }
}
