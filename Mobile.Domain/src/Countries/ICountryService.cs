/*
 * Declares a service contract whose one method returns the known countries as ICountry items.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Domain.Countries
{
    public interface ICountryService
    {
        IEnumerable<ICountry> GetCountries();
    }
}
