/*
 * Declares no members; implementing it needs no code.
 */
namespace Mobile.Infrastructure.Server.ServerVersion
{
    public interface IGetServerVersionPromise
    {
    }
}
