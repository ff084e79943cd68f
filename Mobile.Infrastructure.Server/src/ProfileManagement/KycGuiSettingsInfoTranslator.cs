/*
 * Turns a get-settings response into KYC settings info: the payload is inflated if possible,
 * deserialized by the injected formatter, and paired with the response's current version.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Kyc;
using Core.Protobuf.CId.Messages;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Infrastructure.Api.Services;
using Mobile.Infrastructure.Server.GuiSettings.Infrastructure;
using System;

namespace Mobile.Infrastructure.Server.ProfileManagement
{
	[Export(InstanceKind.SingleInstance, new[] { typeof(IKycGuiSettingsInfoTranslator) })]
	public class KycGuiSettingsInfoTranslator : IKycGuiSettingsInfoTranslator
	{
		private readonly IGuiSettingsFormatter<KycGuiSettings> _guiSettingsFormatter;
		private readonly IZipArchiverService _zipArchiverService;

		public KycGuiSettingsInfoTranslator(
			IGuiSettingsFormatter<KycGuiSettings> guiSettingsFormatter,
			IZipArchiverService zipArchiverService)
		{
			_guiSettingsFormatter = guiSettingsFormatter;
			_zipArchiverService = zipArchiverService;
		}

		public KycGuiSettingsInfo ToDomain(ProtoCIDGetGuiSettingsRes proto)
		{
			byte[] kycSettingsRaw;
			// Any exception from inflating is logged as a warning, and the bytes are then treated
			// as already uncompressed and passed to the formatter unchanged.
			try
			{
				kycSettingsRaw = _zipArchiverService.UnzipBytesViaInflater(proto.Settings);
			}
			catch (Exception e)
			{
				_logger.Warn($"Possibly, unzipped settings was received.\n {e}");
				kycSettingsRaw = proto.Settings;
			}

			var settings = _guiSettingsFormatter.Deserialize(kycSettingsRaw);
			// The version comes from the response rather than the payload. Once stored, it is the
			// value that later version checks compare with.
			return new KycGuiSettingsInfo
			{
				Version = proto.CurrentVersion,
				Settings = settings,
			};
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KycGuiSettingsInfoTranslator");
	}
}
