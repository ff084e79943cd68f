/*
 * Exposes only the countries that pass the funds management filter, computed once when the object
 * is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Repositories.Countries
{
    [Export(typeof(IFundsManagementCountryRepository))]
    public class FundsManagementCountryRepository : IFundsManagementCountryRepository
    {
        public FundsManagementCountryRepository(ICountryRepository countryRepository, IFundsManagementCountriesFilter fundsManagementCountriesFilter)
        {
            // ToArray takes a snapshot, so the filter runs only here and countries added to or
            // removed from the source later are not reflected.
            Items = countryRepository.Items
                .Where(fundsManagementCountriesFilter.IsAllowed)
                .ToArray();
        }

        public IEnumerable<ICountry> Items { get; }
    }
}
