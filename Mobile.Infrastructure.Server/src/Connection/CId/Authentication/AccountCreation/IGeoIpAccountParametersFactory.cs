/*
 * Maps a country to default linked-account creation parameters, and reports readiness through
 * IReadyStatusProviderExtended.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public interface IGeoIpAccountParametersFactory : IReadyStatusProviderExtended
    {
        CreateDefaultLinkedAccountParams GetParamsByGeoIp(ICountry country);
    }
}
