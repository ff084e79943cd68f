/*
 * Gives every country, or a single country looked up by its two-letter alpha-2 code.
 */
using Core.Container.Attributes;
using Mobile.Domain.Countries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Repositories.Countries
{
    public interface ICountryRepository
    {
        ICountry GetCountryByAlpha2(string alpha2);
        IEnumerable<ICountry> Items { get; }
    }
}
