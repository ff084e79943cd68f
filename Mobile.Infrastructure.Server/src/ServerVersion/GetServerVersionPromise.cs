/*
 * Implements an interface with no members and adds no behavior of its own.
 */
namespace Mobile.Infrastructure.Server.ServerVersion
{
    public class GetServerVersionPromise : IGetServerVersionPromise
    {
    }
}
