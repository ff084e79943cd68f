/*
 * Encodes a string as a QR code image of the given width and height and returns it as bytes.
 */
namespace Mobile.Infrastructure.Services.QrCode
{
    public interface IQrCodeGenerator
    {
        byte[] Generate(string data, int width, int height);
    }
}
