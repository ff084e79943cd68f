/*
 * Renders a string as a QR code with ZXing and returns the raw pixel bytes of the image at the
 * requested width and height.
 */
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using ZXing;
using ZXing.QrCode;

namespace Mobile.Infrastructure.Services.QrCode
{
    [Export(typeof(IQrCodeGenerator))]
    public class QrCodeGenerator : IQrCodeGenerator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(QrCodeGenerator));

        public byte[] Generate(string data, int width, int height)
        {
            _logger.Info($"Generating QR code for {data} with width {width} and height {height}");
            // Margin 0 leaves no quiet zone, so the image has no border around the code itself.
            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions
                {
                    Height = height,
                    Width = width,
                    Margin = 0
                }
            };

            var result = writer.Write(data);
            return result.Pixels;
        }
    }
}
