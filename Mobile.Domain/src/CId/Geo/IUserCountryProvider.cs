/*
 * Supplies the user's country, with readiness reported through the extended ready-status contract.
 */
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Domain.CId.Geo
{
    public interface IUserCountryProvider : IReadyStatusProviderExtended
    {
        ICountry Country { get; }
    }
}
