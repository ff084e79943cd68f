/*
 * Decompresses GZip data in try-pattern style, with the result in the out array.
 */
namespace Mobile.Infrastructure.Automate.AlgoFileProcessing
{
	public interface IGZipService
	{
		bool TryDecompress(byte[] compressedData, out byte[] decompressedData);
	}
}
