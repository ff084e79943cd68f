/*
 * Accumulates received data from buffers or byte arrays, yields extracted messages as byte arrays,
 * and can be reset.
 */
using System.Collections.Generic;
using Mobile.Connection.Connection.Services;

namespace Mobile.Connection.Connection.Network
{
    public interface IConnectionBuffer
    {
        IEnumerable<byte[]> ExtractMessages();

        void Append(IBuffer buffer);

        void Append(byte[] data);

        void Reset();
    }
}
