/*
 * Zip helpers: pack one binary or text file into an archive returned as a byte segment, inflate
 * zipped bytes back, or open an in-memory archive for several entries.
 */
using Core.Tools.Application.Instrumentation.Log;
using System.Text;
using System;

namespace Mobile.Infrastructure.Api.Services
{
    public interface IZipArchiverService
    {
        ArraySegment<byte> CreateZipFileContainsBinaryFile(string fileName, byte[] data);

        ArraySegment<byte> CreateZipFileContainsTextFile(string fileName, string text, Encoding encoding);

        byte[] UnzipBytesViaInflater(byte[] zippedBytes);

        IInMemoryZipArchive CreateInMemoryZipArchive();
    }
}
