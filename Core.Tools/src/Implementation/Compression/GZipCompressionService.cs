/*
 * Compresses and decompresses whole byte arrays in memory with GZip.
 */
using System.IO;
using System.IO.Compression;
using Core.Container.Attributes;
using Core.Tools.Compression;

namespace Core.Tools.Implementation.Compression
{
    [Export(InstanceKind.Factory, typeof(IGZipCompressionService))]
    public class GZipCompressionService : IGZipCompressionService
    {
        public byte[] Decompress(byte[] bytes)
        {
            // The source is read-only and wraps the given array.
            using (var source = new MemoryStream(bytes, false))
            {
                using (var gzipStream = new GZipStream(source, CompressionMode.Decompress))
                {
                    using (var target = new MemoryStream())
                    {
                        // The output size is not known in advance, so the data goes into a growing
                        // MemoryStream; invalid GZip input throws InvalidDataException.
                        gzipStream.CopyTo(target);
                        return target.ToArray();
                    }
                }
            }
        }

        public byte[] Compress(byte[] bytes)
        {
            using (var target = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(target, CompressionMode.Compress))
                {
                    using (var source = new MemoryStream(bytes, false))
                    {
                        source.CopyTo(gzipStream);
                    }
                }

                // ToArray runs after the GZipStream is disposed because disposal writes the final
                // block; a closed MemoryStream still allows ToArray.
                return target.ToArray();
            }
        }
    }
}
