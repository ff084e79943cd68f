using System.Text;
using Mobile.Domain.Application.Configuration;

namespace Mobile.miriNex
{
    /// <summary>
    /// The settings this build embeds for its own broker, in their plainest form: every section is an
    /// empty JSON object and reads its defaults, until the server's settings are applied.
    /// </summary>
    public sealed class GUISettingsBuildConfiguration : IGUISettingsBuildConfiguration
    {
        public GUISettingsBuildConfiguration(IBuildConfiguration buildConfiguration)
        {
            var empty = Encoding.UTF8.GetBytes("{}");
            GUISettingsStorage = new GUISettingsStorage
            {
                Version = "0",
                ImmutableSimplifiedBrokerName = buildConfiguration.OriginalImmutableSimplifiedName,
                CreateDemoAccount = empty, CreateLiveAccount = empty, Charts = empty, FundsManagement = empty,
                PELLARO = empty, Leverages = empty, DepositCurrencies = empty, Language = empty,
                ProfileManagement = empty, Partners = empty, Jurisdiction = empty, PopularMarketsPerCountry = empty,
                ContactInformation = empty, LiveDepositCurrencies = empty, DemoDepositCurrencies = empty, BrokerOAuth = empty
            };
        }

        public GUISettingsStorage GUISettingsStorage { get; }
    }
}
