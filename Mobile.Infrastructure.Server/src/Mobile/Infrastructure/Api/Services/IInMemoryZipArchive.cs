/*
 * Builds a zip archive in memory: text entries in a given encoding or byte entries are added, then
 * the archive is closed and its buffer taken.
 */
using System.Text;
using System;

namespace Mobile.Infrastructure.Api.Services
{
    public interface IInMemoryZipArchive
    {
        void AddStringData(string entryName, string data, Encoding encoding);

        void AddFile(string entryName, byte[] data);

        ArraySegment<byte> CloseAndGetBuffer();

        void Dispose();
    }
}
