using System.Collections.Generic;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// Shared deposit currencies, used for demo and live accounts when their own sections are
    /// missing.
    /// </summary>
    public class DepositCurrenciesSettingsSection : ISettingsSection
    {
        public string[] AllowedDepositCurrencies { get; set; }
        public string DefaultDepositCurrency { get; set; }

        /// <summary>
        /// Deposit currency keyed by the country's two-letter ISO code.
        /// </summary>
        public Dictionary<string, string> CurrencyPerCountryIsoRules { get; set; }
    }
}
