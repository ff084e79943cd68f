/*
 * Converts a GUI settings response message into a validated GUISettings object for a broker, first
 * trying to inflate the Settings payload and falling back to the payload as received when that
 * fails.
 */
using System;
using Core.Container.Attributes;
using Core.GuiSettings.Model;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Infrastructure.Api.Services;

namespace Mobile.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.MultipleInstance, typeof(IGuiSettingsTranslator))]
    public class GuiSettingsTranslator : IGuiSettingsTranslator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("GuiSettingsTranslator");
        private readonly IGuiSettingsFormatterWithValidation _guiSettingsFormatter;
        private readonly IZipArchiverService _zipArchiverService;

        public GuiSettingsTranslator(IGuiSettingsFormatterWithValidation guiSettingsFormatter,
            IZipArchiverService zipArchiverService)
        {
            _guiSettingsFormatter = guiSettingsFormatter;
            _zipArchiverService = zipArchiverService;
        }

        public GUISettings ToDomain(ProtoCIDGetGuiSettingsRes proto, string brokerName)
        {
            byte[] bytes;
            try
            {
                bytes = _zipArchiverService.UnzipBytesViaInflater(proto.Settings);
            }
            catch (Exception e)
            {
                _logger.Warn($"Possibly, unzipped settings was received.\n {e}");
                bytes = proto.Settings;
            }

            return _guiSettingsFormatter.Deserialize(bytes, brokerName);
        }
    }
}
