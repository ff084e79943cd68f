/*
 * Lists restricted countries as alpha-2 code strings.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Repositories.Countries
{
    public interface IFundsManagementRestrictedCountriesAlpha2CodesProvider
    {
        IEnumerable<string> RestrictedAlpha2Codes { get; }
    }
}
