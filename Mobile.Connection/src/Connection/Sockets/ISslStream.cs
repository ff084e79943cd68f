/*
 * A disposable SSL stream with cancellable asynchronous reads into, and writes from, a byte array
 * segment; reads return the number of bytes read.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Mobile.Connection.Connection.Sockets
{
    public interface ISslStream : IDisposable
    {
        Task<int> ReadAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);

        Task WriteAsync(byte[] buffer, int offset, int count, CancellationToken cancellationToken);
    }
}
