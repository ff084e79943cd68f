/*
 * Contract returning a byte array for a given MemoryStream.
 */
using System.IO;

namespace Mobile.Connection
{
    public interface IMemoryStreamService
    {
        byte[] GetBuffer(MemoryStream memoryStream);
    }
}
