/*
 * An exception that always carries a message and an inner exception; it adds no data beyond its
 * own type, which catch blocks can match on.
 */
using System;

namespace Mobile.Connection.Exceptions
{
    /// <summary>
    ///     Exception occurring in the background thread after disconnection.
    /// </summary>
    public class AfterDisconnectException : Exception
    {
        public AfterDisconnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
