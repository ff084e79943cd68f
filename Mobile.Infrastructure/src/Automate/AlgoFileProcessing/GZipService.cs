/*
 * Decompresses a GZip byte array entirely in memory, following the Try pattern. Any exception is
 * logged and turned into a false result with an empty output array instead of propagating.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;

namespace Mobile.Infrastructure.Automate.AlgoFileProcessing;

[Export(InstanceKind.Singleton, typeof(IGZipService))]
public class GZipService : IGZipService
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GZipService));

    public bool TryDecompress(byte[] compressedData, out byte[] decompressedData)
    {
        // A null array, a bad GZip header and truncated data all end in the catch below.
        try
        {
            using var compressedStream = new MemoryStream(compressedData); 
            using var decompressedStream = new MemoryStream();
            
            using var gZipInputStream = new GZipInputStream(compressedStream);
            gZipInputStream.CopyTo(decompressedStream);
            decompressedStream.Seek(0, SeekOrigin.Begin);
            
            decompressedData = decompressedStream.ToArray();
            
            return true;
        }
        catch (Exception exception)
        {
            _logger.DevError("Failed to decompress algo file. " + exception.Message);
            decompressedData = Array.Empty<byte>();
            return false;
        }
    }
}
