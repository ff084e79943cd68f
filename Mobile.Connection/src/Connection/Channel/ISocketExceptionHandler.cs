/*
 * Decides whether a socket IO exception counts as fatal.
 */
using System.IO;

namespace Mobile.Connection.Connection.Channel
{
    public interface ISocketExceptionHandler
    {
        bool IsFatalException(IOException exception);
    }
}
