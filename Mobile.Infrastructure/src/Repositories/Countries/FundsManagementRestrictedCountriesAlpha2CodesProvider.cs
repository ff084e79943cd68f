using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Repositories.Countries
{
    [Export(typeof(IFundsManagementRestrictedCountriesAlpha2CodesProvider))]
    public class FundsManagementRestrictedCountriesAlpha2CodesProvider : IFundsManagementRestrictedCountriesAlpha2CodesProvider
    {
        /// <summary>
        /// ISO alpha-2 codes in upper case. They must match ICountry.Alpha2 exactly, because the
        /// filter compares case-sensitively.
        /// </summary>
        public IEnumerable<string> RestrictedAlpha2Codes { get; } = new[]
        {
            "US", // United States
            "UM", // United States Minor Outlying Islands
            "KP", // Korea, The Democratic People's Republic of Korea (North Korea)
            "LY", // Libyan Arab Jamahiriya
            "PS", // Palestinian Territory, Occupied
            "SY"  // Syrian Arab Republic
        };
    }
}
