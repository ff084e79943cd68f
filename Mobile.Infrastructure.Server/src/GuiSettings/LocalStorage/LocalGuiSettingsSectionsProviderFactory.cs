/*
 * Exported factory that builds a LocalGuiSettingsSectionsProvider for a given simplified broker
 * name, handing each one the same three injected services.
 */
using Core.Container.Attributes;
using Core.Tools.FileManagement;
using Mobile.Domain.GuiSettings;
using Mobile.Domain.JsonSerialization;

namespace Mobile.Infrastructure.Server.GuiSettings.LocalStorage
{
    [Export(typeof(ILocalGuiSettingsSectionsProviderFactory))]
    public class LocalGuiSettingsSectionsProviderFactory : ILocalGuiSettingsSectionsProviderFactory
    {
        private readonly IFileService _fileService;
        private readonly IGuiSettingsJsonPathService _guiSettingsJsonPathService;
        private readonly IJsonSerializationService _jsonSerializationService;

        public LocalGuiSettingsSectionsProviderFactory(IGuiSettingsJsonPathService guiSettingsJsonPathService, 
                                                       IFileService fileService, 
                                                       IJsonSerializationService jsonSerializationService)
        {
            _guiSettingsJsonPathService = guiSettingsJsonPathService;
            _fileService = fileService;
            _jsonSerializationService = jsonSerializationService;
        }

        /// <summary>
        /// Returns a new provider on every call, even for a broker name seen before. Loaded state,
        /// cached info and the initialization task are therefore not shared between results, and
        /// each provider's InitializationTask completes only when LoadIfRequired is called on that
        /// instance.
        /// </summary>
        public ILocalGuiSettingsSectionsProvider Create(string simplifiedBrokerName)
        {
            return new LocalGuiSettingsSectionsProvider(_guiSettingsJsonPathService, _fileService, _jsonSerializationService, simplifiedBrokerName);
        }
    }
}
