/*
 * Serves GUI settings sections for one broker from embedded storage, where each section is held as
 * raw bytes of JSON text. A static map, shared by all instances, ties each supported section type
 * to the GUISettingsStorage property that holds its bytes. GetSection picks the bytes through that
 * map, decodes them as UTF-8 and deserializes them into the requested type with the injected JSON
 * service. Nothing is cached, so every call decodes and deserializes again. Info is fixed at
 * construction from the storage's format, version and broker name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.AccountCreation;
using Core.GuiSettings.Model.ChartSettings;
using Core.GuiSettings.Model.PELLARO;
using Core.GuiSettings.Model.FundsManagement;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.JsonSerialization;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    public sealed class EmbeddedGuiSettingsSectionsProvider : IGuiSettingsSectionsProvider
    {
        private static readonly Dictionary<Type, Func<GUISettingsStorage, byte[]>> _map;

        static EmbeddedGuiSettingsSectionsProvider()
        {
            // Section types are matched exactly, so a subtype of a listed type is not found;
            // IntroducingBrokersSettingsSection is read from the Partners bytes of the storage.
            _map = new Dictionary<Type, Func<GUISettingsStorage, byte[]>>
            {
                [typeof(CreateDemoAccountSettingsSection)] = storage => storage.CreateDemoAccount,
                [typeof(CreateLiveAccountSettingsSection)] = storage => storage.CreateLiveAccount,
                [typeof(ChartsSettingsSection)] = storage => storage.Charts,
                [typeof(FundsManagementSettingsSection)] = storage => storage.FundsManagement,
                [typeof(PELLAROSettingsSection)] = storage => storage.PELLARO,
                [typeof(LeveragesSettingsSection)] = storage => storage.Leverages,
                [typeof(LanguageSettingsSection)] = storage => storage.Language,
                [typeof(ProfileManagementSettingsSection)] = storage => storage.ProfileManagement,
                [typeof(IntroducingBrokersSettingsSection)] = storage => storage.Partners,
                [typeof(JurisdictionSection)] = storage => storage.Jurisdiction,
                [typeof(PopularMarketsPerCountrySettingsSection)] = storage => storage.PopularMarketsPerCountry,
                [typeof(LiveDepositCurrenciesSettingsSection)] = storage => storage.LiveDepositCurrencies,
                [typeof(DemoDepositCurrenciesSettingsSection)] = storage => storage.DemoDepositCurrencies,
                [typeof(BrokerOAuthSettingsSection)] = storage => storage.BrokerOAuth,
                [typeof(ContactInformation)] = storage => storage.ContactInformation
            };
        }

        private readonly IJsonSerializationService _serializationService;
        private readonly GUISettingsStorage _storage;

        public EmbeddedGuiSettingsSectionsProvider(
            GUISettingsStorage storage,
            IJsonSerializationService serializationService)
        {
            _storage = storage;
            _serializationService = serializationService;

            Info = new GUISettingsInfo
            {
                Format = storage.Format,
                Version = storage.Version,
                ImmutableSimplifiedBrokerName = storage.ImmutableSimplifiedBrokerName
            };
        }

        public ISettingsSection GetSection(Type sectionType)
        {
            // A type missing from the map is reported as an ArgumentOutOfRangeException naming the
            // sectionType parameter.
            if (!_map.TryGetValue(sectionType, out var mapFunc))
                throw new ArgumentOutOfRangeException(nameof(sectionType));

            var sectionContent = mapFunc(_storage);
            var content = Encoding.UTF8.GetString(sectionContent.NotNull());
            // The deserializer returns object, so the result is cast to ISettingsSection; a mapped
            // type that did not implement that interface would fail here with
            // InvalidCastException.
            return (ISettingsSection) _serializationService.Deserialize(content, sectionType).NotNull();
        }

        public GUISettingsInfo Info { get; }
    }
}
