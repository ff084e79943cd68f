/*
 * Looks up countries by name, two-letter code or id in the list that ICountryService returns,
 * asking the service again on every call. The lookup methods compare strings exactly, case
 * included, and return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Countries;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Repositories.Countries
{
    [Export(typeof(ICountryRepository))]
    public sealed class CountryRepository : ICountryRepository
    {
        private readonly ICountryService _countryService;

        public CountryRepository(ICountryService countryService)
        {
            _countryService = countryService;
        }

        public IEnumerable<ICountry> Items => _countryService.GetCountries();

        public ICountry GetCountryByName(string name)
        {
            return _countryService.GetCountries().FirstOrDefault(c => c.Name == name);
        }

        public ICountry GetCountryByAlpha2(string alpha2)
        {
            return _countryService.GetCountries().FirstOrDefault(c => c.Alpha2 == alpha2);
        }

        public ICountry GetCountryById(long id)
        {
            return _countryService.GetCountries().FirstOrDefault(c => c.Id == GetCorrectId(id));
        }

        public bool Contains(long id)
        {
            id = GetCorrectId(id);

            return _countryService.GetCountries().Any(c => c.Id == id);
        }

        /// <summary>
        /// Rewrites ids 736, 530, 1000 and 1001 to 729, 534, 831 and 832 and leaves every other id
        /// as it is. So GetCountryById(1000) returns the country whose Id is 831, and Contains(736)
        /// checks for Id 729.
        /// </summary>
        private static long GetCorrectId(long id)
        {
            return id switch
            {
                736 => 729,
                530 => 534,
                1000 => 831,
                1001 => 832,
                _ => id
            };
        }
    }
}
