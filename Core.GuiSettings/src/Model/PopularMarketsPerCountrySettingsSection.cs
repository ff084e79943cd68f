using System.Collections.Generic;

namespace Core.GuiSettings.Model
{
    public class PopularMarketsPerCountrySettingsSection : ISettingsSection
    {
        /// <summary>
        /// Popular symbol names keyed by the country's two-letter ISO code.
        /// </summary>
        public Dictionary<string, string[]> SymbolsPerCountryIsoRules { get; set; }

        /// <summary>
        /// Popular symbol names for a country without its own rule.
        /// </summary>
        public string[] DefaultSymbols { get; set; }
    }
}
