/*
 * Decides whether a country may be used for funds management by checking its two-letter code
 * against a set of restricted codes.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Repositories.Countries
{
    [Export(typeof(IFundsManagementCountriesFilter))]
    public class FundsManagementCountriesFilter : IFundsManagementCountriesFilter
    {
        private readonly HashSet<string> _restrictedCountriesAlpha2Codes;

        public FundsManagementCountriesFilter(IFundsManagementRestrictedCountriesAlpha2CodesProvider restrictedCountriesAlpha2CodesProvider)
        {
            // The codes are copied into a set once, so later changes to the provider's sequence
            // are not seen. Lookups are case-sensitive, and duplicate codes collapse into one
            // entry.
            _restrictedCountriesAlpha2Codes = new HashSet<string>(restrictedCountriesAlpha2CodesProvider.RestrictedAlpha2Codes);
        }

        public bool IsAllowed(ICountry country)
        {
            return !_restrictedCountriesAlpha2Codes.Contains(country.Alpha2);
        }
    }
}
