using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments;

/// <summary>
/// Re-encodes image bytes with the given options (the platform does the decoding and encoding).
/// Returns null when the data can not be compressed.
/// </summary>
public interface ICompressImageService
{
	Task<byte[]> CompressAsync(byte[] data, CompressImageOptions options);
}
