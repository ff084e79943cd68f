using System.Collections.Generic;
using Core.GuiSettings.Model;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Geo;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.GuiSettings;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    /// <summary>
    /// The broker's popular symbol names for the user's Geo-IP country, from the GUI settings;
    /// the default list when the country has no rule, nothing when the broker sets none.
    /// Ready with the GUI settings.
    /// </summary>
    public sealed class PopularMarketsPerCountryRepository : ReadyStatusWrapper, IPopularMarketsPerCountryRepository
    {
        private readonly IGuiSettings<PopularMarketsPerCountrySettingsSection> _settings;
        private readonly IGeoIpCountryRepository _geoIpCountryRepository;

        public PopularMarketsPerCountryRepository(IGuiSettings<PopularMarketsPerCountrySettingsSection> settings,
            IGeoIpCountryRepository geoIpCountryRepository) : base(settings)
        {
            _settings = settings;
            _geoIpCountryRepository = geoIpCountryRepository;
        }

        public IEnumerable<string> GetSymbolNames()
        {
            var section = _settings.Section;
            if (section == null)
                return new string[0];

            var countryIsoCode = _geoIpCountryRepository.GeoIpCountry?.CountryIsoCode;
            if (countryIsoCode != null && section.SymbolsPerCountryIsoRules != null &&
                section.SymbolsPerCountryIsoRules.TryGetValue(countryIsoCode, out var symbols) && symbols != null)
                return symbols;

            return section.DefaultSymbols ?? new string[0];
        }
    }
}
