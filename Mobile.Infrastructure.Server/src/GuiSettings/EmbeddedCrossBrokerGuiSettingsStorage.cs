/*
 * Hands out embedded, build-time GUI settings per broker as section providers, creating each
 * provider on first request and caching it by the broker's immutable simplified name. Raw settings
 * come from the GUISettingsStorage dictionary of the GUI-settings build configuration. Each entry
 * found there is wrapped in an EmbeddedGuiSettingsSectionsProvider with its own new
 * JsonSerializationService. Both public methods go through TryGetOrDeserializeSettings, so a
 * broker looked up by name and the build's original broker share one cached provider.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.GuiSettings;
using Mobile.Infrastructure.Server.JsonSerialization;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.MultipleInstance, typeof(IEmbeddedCrossBrokerGuiSettingsStorage))]
    public class EmbeddedCrossBrokerGuiSettingsStorage : IEmbeddedCrossBrokerGuiSettingsStorage
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGUISettingsBuildConfiguration _guiSettingsBuildConfiguration;

        /// <summary>
        /// Cache of providers already built, keyed by broker name; entries are added but never
        /// removed, and names with no embedded settings are never stored.
        /// </summary>
        private readonly Dictionary<string, EmbeddedGuiSettingsSectionsProvider> _storages =
            new Dictionary<string, EmbeddedGuiSettingsSectionsProvider>();

        public EmbeddedCrossBrokerGuiSettingsStorage(IBuildConfiguration buildConfiguration,
            IGUISettingsBuildConfiguration guiSettingsBuildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
            _guiSettingsBuildConfiguration = guiSettingsBuildConfiguration;
        }

        public bool TryGetGuiSectionsProvider(string immutableSimplifiedBrokerName,
            [NotNullWhen(true)] out IGuiSettingsSectionsProvider? sectionsProvider)
        {
            if (!TryGetOrDeserializeSettings(immutableSimplifiedBrokerName, out var storage))
            {
                sectionsProvider = null;
                return false;
            }

            sectionsProvider = storage;
            return true;
        }

        public IGuiSettingsSectionsProvider GetOriginalBrokerGuiSectionsProvider()
        {
            // The broker name comes from the build configuration, so a build whose original broker
            // has no embedded settings fails here with KeyNotFoundException rather than returning
            // null.
            if (TryGetOrDeserializeSettings(_buildConfiguration.OriginalImmutableSimplifiedName,
                out var storage))
                return storage.NotNull();

            throw new KeyNotFoundException(
                $"There is no embedded GUI settings for broker with immutable simplified name: `{_buildConfiguration.OriginalImmutableSimplifiedName}`");
        }

        private bool TryGetOrDeserializeSettings(string immutableSimplifiedBrokerName,
            [NotNullWhen(true)] out EmbeddedGuiSettingsSectionsProvider? storage)
        {
            if (!_storages.TryGetValue(immutableSimplifiedBrokerName, out storage))
            {
                // On a cache miss, a name absent from the build configuration returns false
                // without being cached, so a later call with the same name looks it up again.
                if (!_guiSettingsBuildConfiguration.GUISettingsStorage.TryGetValue(immutableSimplifiedBrokerName,
                    out var s))
                {
                    storage = null;
                    return false;
                }

                storage = CreateGuiSettingsSectionsProvider(s);
                _storages.Add(immutableSimplifiedBrokerName, storage);
            }

            return true;
        }

        private static EmbeddedGuiSettingsSectionsProvider CreateGuiSettingsSectionsProvider(
            GUISettingsStorage storage)
        {
            return new EmbeddedGuiSettingsSectionsProvider(storage, new JsonSerializationService());
        }
    }
}
