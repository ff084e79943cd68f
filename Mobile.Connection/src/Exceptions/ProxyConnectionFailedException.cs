/*
 * A proxy connection failure, built either empty or wrapping the underlying exception with a fixed
 * message.
 */
using System;

namespace Mobile.Connection.Exceptions
{
    public class ProxyConnectionFailedException : ProxyConnectionFailedExceptionBase
    {
        public ProxyConnectionFailedException(Exception innerException)
            : base("Can not connect to proxy server", innerException)
        {
        }

        public ProxyConnectionFailedException()
        {
        }
    }
}
