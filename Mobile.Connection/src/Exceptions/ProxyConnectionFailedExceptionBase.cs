/*
 * Common base for proxy failures; its constructors are protected, so only its subclasses can be
 * created and thrown.
 */
using System;

namespace Mobile.Connection.Exceptions
{
    public class ProxyConnectionFailedExceptionBase : Exception
    {
        protected ProxyConnectionFailedExceptionBase(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected ProxyConnectionFailedExceptionBase()
        {
        }
    }
}
