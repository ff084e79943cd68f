/*
 * The root object of the GUI settings, mapped to JSON by Json.NET. Each property is one section
 * and is matched to the JSON key with the same name unless a JsonProperty attribute gives another.
 * Format and ImmutableSimplifiedBrokerName match the header fields of GUISettingsInfo.
 */
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.FundsManagement;
using Core.GuiSettings.Model.PELLARO;
using Newtonsoft.Json;

namespace Core.GuiSettings.Model
{
    /// <summary>
    /// The broker's GUI settings document. Sections absent from the document stay null.
    /// </summary>
    public class GUISettings : IGuiSettings
    {
        public int Format { get; set; }
        public string ImmutableSimplifiedBrokerName { get; set; }

        public CreateDemoAccountSettingsSection CreateDemoAccount { get; set; }
        public CreateLiveAccountSettingsSection CreateLiveAccount { get; set; }
        public ChartsSettingsSection Charts { get; set; }
        public FundsManagementSettingsSection FundsManagement { get; set; }
        public PELLAROSettingsSection PELLARO { get; set; }
        public LeveragesSettingsSection Leverages { get; set; }
        public DepositCurrenciesSettingsSection DepositCurrencies { get; set; }
        public LanguageSettingsSection Language { get; set; }
        public ProfileManagementSettingsSection ProfileManagement { get; set; }

        /// <summary>
        /// The JSON key comes from SectionNames.Partners, so this section is read under that name,
        /// not under IntroducingBrokers.
        /// </summary>
        [JsonProperty(SectionNames.Partners)]
        public IntroducingBrokersSettingsSection IntroducingBrokers { get; set; }

        public JurisdictionSection Jurisdiction { get; set; }
        public PopularMarketsPerCountrySettingsSection PopularMarketsPerCountry { get; set; }
        public ContactInformation ContactInformation { get; set; }

        /// <summary>
        /// Both currency sections take their JSON keys from SectionNames, so Json.NET never matches
        /// their long property names against the document.
        /// </summary>
        [JsonProperty(SectionNames.LiveDepositCurrencies)]
        public LiveDepositCurrenciesSettingsSection LiveDepositCurrenciesSettingsSection { get; set; }

        [JsonProperty(SectionNames.DemoDepositCurrencies)]
        public DemoDepositCurrenciesSettingsSection DemoDepositCurrenciesSettingsSection { get; set; }

        public BrokerOAuthSettingsSection BrokerOAuth { get; set; }
    }
}
