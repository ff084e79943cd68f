using System.Collections.Generic;
using System;

namespace Mobile.Domain.Repositories.Countries
{
    public interface ICountry
    {
        /// <summary>ISO 3166-1 numeric code.</summary>
        long Id { get; }

        /// <summary>English short name.</summary>
        string Name { get; }

        /// <summary>ISO 3166-1 alpha-2 code in upper case.</summary>
        string Alpha2 { get; }

        /// <summary>International dialling codes of the country, the main one first.</summary>
        IReadOnlyList<string> Phones { get; }
    }
}
