/*
 * Declares IGeoIpDemoAccountParametersFactory, an interface with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public interface IGeoIpDemoAccountParametersFactory
    {
    }
}
