/*
 * Serves GUI settings sections for one broker from an already deserialized GUISettings object. A
 * static map, shared by all instances, ties each supported section type to the GUISettings
 * property that returns it, and GetSection looks the type up and reads that property. Unlike the
 * embedded provider, no bytes are decoded here, and the version in Info comes from the caller
 * rather than from the settings.
 */
using System.Collections.Generic;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.PELLARO;
using Core.GuiSettings.Model.FundsManagement;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    public class InMemoryGuiSettingsSectionsProvider : IGuiSettingsSectionsProvider
    {
        private static readonly Dictionary<System.Type, System.Func<GUISettings, ISettingsSection>> _map;

        static InMemoryGuiSettingsSectionsProvider()
        {
            // The demo and live deposit-currency entries read the properties that are filled from
            // DepositCurrencies when settings pass through GuiSettingsFormatterWithValidation;
            // IntroducingBrokersSettingsSection maps to the IntroducingBrokers property here, not
            // Partners.
            _map = new Dictionary<System.Type, System.Func<GUISettings, ISettingsSection>>
            {
                [typeof(CreateDemoAccountSettingsSection)] = storage => storage.CreateDemoAccount,
                [typeof(CreateLiveAccountSettingsSection)] = storage => storage.CreateLiveAccount,
                [typeof(ChartsSettingsSection)] = storage => storage.Charts,
                [typeof(FundsManagementSettingsSection)] = storage => storage.FundsManagement,
                [typeof(PELLAROSettingsSection)] = storage => storage.PELLARO,
                [typeof(LeveragesSettingsSection)] = storage => storage.Leverages,
                [typeof(LanguageSettingsSection)] = storage => storage.Language,
                [typeof(ProfileManagementSettingsSection)] = storage => storage.ProfileManagement,
                [typeof(IntroducingBrokersSettingsSection)] = storage => storage.IntroducingBrokers,
                [typeof(JurisdictionSection)] = storage => storage.Jurisdiction,
                [typeof(PopularMarketsPerCountrySettingsSection)] = storage => storage.PopularMarketsPerCountry,
                [typeof(LiveDepositCurrenciesSettingsSection)] = storage => storage.LiveDepositCurrenciesSettingsSection,
                [typeof(DemoDepositCurrenciesSettingsSection)] = storage => storage.DemoDepositCurrenciesSettingsSection,
                [typeof(ContactInformation)] = storage => storage.ContactInformation,
                [typeof(BrokerOAuthSettingsSection)] = storage => storage.BrokerOAuth
            };
        }

        private readonly GUISettings _settings;

        public InMemoryGuiSettingsSectionsProvider(GUISettings settings, string version)
        {
            _settings = settings;

            Info = new GUISettingsInfo
            {
                Format = settings.Format,
                Version = version,
                ImmutableSimplifiedBrokerName = settings.ImmutableSimplifiedBrokerName
            };
        }

        public ISettingsSection GetSection(System.Type sectionType)
        {
            // A type missing from the map throws ArgumentOutOfRangeException, the same contract as
            // the embedded provider.
            if (!_map.TryGetValue(sectionType, out var mapFunc))
                throw new System.ArgumentOutOfRangeException(nameof(sectionType));

            return mapFunc(_settings).NotNull();
        }

        public GUISettingsInfo Info { get; }
    }
}
