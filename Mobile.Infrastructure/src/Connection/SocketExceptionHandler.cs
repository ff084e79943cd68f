/*
 * An IOException counts as fatal unless it wraps a SocketException with WouldBlock. Any other
 * inner exception, or none, is fatal.
 */
using System.IO;
using System.Net.Sockets;
using Mobile.Connection.Connection.Channel;

namespace Mobile.Infrastructure.Connection;

public class SocketExceptionHandler : ISocketExceptionHandler
{
    public bool IsFatalException(IOException exception)
    {
        return (exception.InnerException as SocketException)?.SocketErrorCode != SocketError.WouldBlock;
    }
}
