/*
 * Serves the country list parsed from an embedded semicolon-separated resource. The Lazy field
 * defers parsing until GetCountries is first called and then returns the same array on every call.
 * Each Country compares equal to another by Id alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Domain.Countries
{
    /// <summary>
    /// The ISO 3166-1 countries from the Countries.csv table shipped in this assembly (alpha-2; numeric code;
    /// dialling codes; English name), read once on first use.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICountryService))]
    public class CountryService : ICountryService
    {
        /// <summary>
        /// Lazy's default thread-safe mode runs Load only once, even with concurrent first callers.
        /// If Load throws, Lazy caches the exception, so every later call rethrows it.
        /// </summary>
        private readonly Lazy<ICountry[]> _countries = new Lazy<ICountry[]>(Load);

        public IEnumerable<ICountry> GetCountries() => _countries.Value;

        private static ICountry[] Load()
        {
            using var stream = typeof(CountryService).Assembly.GetManifestResourceStream("Mobile.Domain.Countries.Countries.csv");
            using var reader = new StreamReader(stream);
            // For example, the line "AA;10;1,2;Name" gives Id 10, Alpha2 "AA" and Phones "1" and
            // "2". A trailing '\r' is trimmed so CRLF text parses too, and blank lines are
            // dropped. A non-numeric id or a line with fewer than four fields throws.
            return reader.ReadToEnd()
                .Split('\n', StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.TrimEnd('\r').Split(';'))
                .Select(f => (ICountry)new Country(long.Parse(f[1]), f[3], f[0], f[2].Split(',')))
                .ToArray();
        }

        private sealed class Country : ICountry
        {
            public Country(long id, string name, string alpha2, IReadOnlyList<string> phones)
            {
                Id = id;
                Name = name;
                Alpha2 = alpha2;
                Phones = phones;
            }

            public long Id { get; }

            public string Name { get; }

            public string Alpha2 { get; }

            public IReadOnlyList<string> Phones { get; }

            public override bool Equals(object obj) => obj is ICountry other && other.Id == Id;

            public override int GetHashCode() => Id.GetHashCode();

            public override string ToString() => Name;
        }
    }
}
