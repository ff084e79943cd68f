/*
 * Turns GUI settings of type TGuiSettings into the UTF-8 bytes of the JSON text produced by the
 * injected serialization service, and turns such bytes back into settings. Deserialize decodes the
 * whole array before parsing. When the build configuration enables test tools, it first logs the
 * full JSON at Info level. Bytes from Serialize can be read back by Deserialize because both sides
 * use UTF-8 and the same service.
 */
using System.Text;
using Core.GuiSettings.Model;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.GuiSettings;

namespace Mobile.Infrastructure.Server.GuiSettings.Infrastructure
{
    public class GuiSettingsFormatter<TGuiSettings> : IGuiSettingsFormatter<TGuiSettings> where TGuiSettings: IGuiSettings
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettingsSerializationService _guiSettingsSerializationService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsFormatter");

        public GuiSettingsFormatter(IGuiSettingsSerializationService guiSettingsSerializationService, IBuildConfiguration buildConfiguration)
        {
            _guiSettingsSerializationService = guiSettingsSerializationService;
            _buildConfiguration = buildConfiguration;
        }
        
        public byte[] Serialize(TGuiSettings guiSettings)
        {
            var jsonGuiSettings = _guiSettingsSerializationService.Serialize(guiSettings);
            return Encoding.UTF8.GetBytes(jsonGuiSettings);
        }

        public TGuiSettings Deserialize(byte[] bytes)
        {
            // Decodes every byte of the array. An empty array yields an empty string, which is
            // passed to the service unchanged.
            var jsonGuiSettings = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
            if (_buildConfiguration.ShowTestTools)
            {
                _logger.Info("Json gui settings to be deserialized: " + jsonGuiSettings);
            }

            return _guiSettingsSerializationService.Deserialize<TGuiSettings>(jsonGuiSettings);
        }
    }
}
