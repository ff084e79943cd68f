/*
 * Chooses a default deposit currency for a country from two GUI settings sections, one for demo
 * accounts and one for live accounts. Each section supplies a fallback currency and a map of rules
 * keyed by ISO country code. Readiness comes from the base wrapper built over both settings
 * objects.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.Repositories.Countries;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(IDefaultCurrencyByCountryDetectingService))]
    public class DefaultCurrencyByCountryDetectingService : ReadyStatusWrapper, IDefaultCurrencyByCountryDetectingService
    {
        readonly ICreateAccountGuiSettings<Core.GuiSettings.Model.DemoDepositCurrenciesSettingsSection> _demoDepositCurrenciesSettings;
        readonly ICreateAccountGuiSettings<Core.GuiSettings.Model.LiveDepositCurrenciesSettingsSection> _liveDepositCurrenciesSettings;

        public DefaultCurrencyByCountryDetectingService(ICreateAccountGuiSettings<Core.GuiSettings.Model.LiveDepositCurrenciesSettingsSection> liveDepositCurrenciesSettings,
                                                        ICreateAccountGuiSettings<Core.GuiSettings.Model.DemoDepositCurrenciesSettingsSection> demoDepositCurrenciesSettings)
            : base(liveDepositCurrenciesSettings, demoDepositCurrenciesSettings)
        {
            _liveDepositCurrenciesSettings = liveDepositCurrenciesSettings;
            _demoDepositCurrenciesSettings = demoDepositCurrenciesSettings;
        }

        /// <summary>
        /// A missing section gives an empty-string default and an empty rule map. A null country
        /// returns the default directly. Otherwise the country's Alpha2 code is looked up in the
        /// rules, with the default passed as the fallback. Example: with no section loaded, any
        /// country yields an empty string.
        /// </summary>
        public string GetCurrencyForDemo(ICountry country)
        {
            var defaultDepositCurrency = _demoDepositCurrenciesSettings.Section?.DefaultDepositCurrency ?? string.Empty;
            return country == null ? defaultDepositCurrency : (_demoDepositCurrenciesSettings.Section?.CurrencyPerCountryIsoRules ?? new System.Collections.Generic.Dictionary<string, string>()).GetItemOrDefault(country.Alpha2, defaultDepositCurrency);
        }

        /// <summary>
        /// Same lookup as the demo method but over the live section. Changes to one should be kept
        /// in step with the other.
        /// </summary>
        public string GetCurrencyForLive(ICountry country)
        {
            var defaultDepositCurrency = _liveDepositCurrenciesSettings.Section?.DefaultDepositCurrency ?? string.Empty;
            return country == null ? defaultDepositCurrency : (_liveDepositCurrenciesSettings.Section?.CurrencyPerCountryIsoRules ?? new System.Collections.Generic.Dictionary<string, string>()).GetItemOrDefault(country.Alpha2, defaultDepositCurrency);
        }
    }
}
