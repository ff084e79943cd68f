/*
 * Declares GZip compression and decompression of whole byte arrays, each returning a byte array.
 */
namespace Core.Tools.Compression
{
    public interface IGZipCompressionService
    {
        byte[] Decompress(byte[] bytes);
        byte[] Compress(byte[] bytes);
    }
}
