/*
 * Exposes the application type as one read-only string.
 */
namespace Mobile.Infrastructure.Server.Services
{
    public interface IApplicationTypeStringProvider
    {
        string ApplicationType { get; }
    }
}
