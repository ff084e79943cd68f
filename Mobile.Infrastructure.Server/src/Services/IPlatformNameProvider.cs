/*
 * Gives two platform name strings; FullApplicationNameProvider uses Name.
 */
namespace Mobile.Infrastructure.Server.Services
{
    public interface IPlatformNameProvider
    {
        string Name { get; }
        string CommonName { get; }
    }
}
