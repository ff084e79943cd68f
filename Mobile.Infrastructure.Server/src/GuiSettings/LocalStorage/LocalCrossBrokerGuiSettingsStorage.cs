/*
 * Hands out one local GUI settings sections provider per simplified broker name. It creates the
 * provider through the injected factory on first request and returns the same instance on later
 * requests.
 */
using System.Collections.Generic;
using Mobile.Domain.GuiSettings;

namespace Mobile.Infrastructure.Server.GuiSettings.LocalStorage
{
    public class LocalCrossBrokerGuiSettingsStorage : ILocalCrossBrokerGuiSettingsStorage
    {
        private readonly ILocalGuiSettingsSectionsProviderFactory _localGuiSettingsSectionsProviderFactory;

        /// <summary>
        /// Entries are only added, never removed, so every provider created stays for the life of
        /// this object.
        /// </summary>
        private readonly Dictionary<string, ILocalGuiSettingsSectionsProvider> _localGuiSettingsStorages =
            new Dictionary<string, ILocalGuiSettingsSectionsProvider>();

        public LocalCrossBrokerGuiSettingsStorage(
            ILocalGuiSettingsSectionsProviderFactory localGuiSettingsSectionsProviderFactory)
        {
            _localGuiSettingsSectionsProviderFactory = localGuiSettingsSectionsProviderFactory;
        }

        public ILocalGuiSettingsSectionsProvider GetSettingsSectionsProviderForBroker(string simplifiedBrokerName)
        {
            if (!_localGuiSettingsStorages.TryGetValue(simplifiedBrokerName, out var localFileStorage))
            {
                localFileStorage =
                    _localGuiSettingsSectionsProviderFactory.Create(simplifiedBrokerName);
                _localGuiSettingsStorages.Add(simplifiedBrokerName, localFileStorage);
            }

            return localFileStorage;
        }
    }
}
