/*
 * Decides whether a country is allowed for funds management.
 */
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Repositories.Countries
{
    public interface IFundsManagementCountriesFilter
    {
        bool IsAllowed(ICountry country);
    }
}
