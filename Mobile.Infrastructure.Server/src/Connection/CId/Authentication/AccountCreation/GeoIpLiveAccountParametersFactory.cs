/*
 * Declares GeoIpLiveAccountParametersFactory, a class with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class GeoIpLiveAccountParametersFactory : IGeoIpLiveAccountParametersFactory
    {
    }
}
