/*
 * A disposable wrapper that hands out a System.IO stream.
 */
using System;
using System.IO;

namespace Mobile.Connection.Connection.Sockets
{
    public interface INetworkStream : IDisposable
    {
        Stream GetStream();
    }
}
