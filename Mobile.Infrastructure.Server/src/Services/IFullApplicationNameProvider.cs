/*
 * Contract FullApplicationNameProvider fulfils, returning the composed application name.
 */
namespace Mobile.Infrastructure.Server.Services
{
    public interface IFullApplicationNameProvider
    {
        string GetName();
    }
}
